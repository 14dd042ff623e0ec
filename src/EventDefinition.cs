/*
 * An event: its name and its levels, in the order they are played.
 */
public class EventDefinition
{
	public string eventName;
	public LevelDefinition[] levels;
}
