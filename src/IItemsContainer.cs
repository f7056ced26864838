/// <summary>
/// Interface with forward and backward stepping plus a getter returning a PlayerItem.
/// </summary>
public interface IItemsContainer {
	void Next();
	void Previous();
	PlayerItem GetPlayerItem();
}
