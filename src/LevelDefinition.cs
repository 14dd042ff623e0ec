/*
 * A level of an event, known by its name.
 */
public class LevelDefinition
{
	public string levelName;
}
