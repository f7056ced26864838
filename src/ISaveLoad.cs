/// <summary>
/// Interface pairing a parameterless Save with a Load that returns an int.
/// </summary>
interface ISaveLoad {
	void Save();
	int Load();
}
