/*
 * The game's saved values: one property list.
 */
public class GameEngineStorage
{
	public PropertyList plist = new PropertyList();
}
