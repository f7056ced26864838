/// <summary>
/// One tuned value of ResourcesData; callers read it as .value. It starts at the default given in
/// code.
/// </summary>
public class ResourcesDataValue<T>
{
	public T value;

	public ResourcesDataValue(T defaultValue)
	{
		value = defaultValue;
	}
}
