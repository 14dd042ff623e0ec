/*
 * The settings of the build being run.
 */
public class GameEngine
{
	public static BuildConfiguration buildConfiguration = new BuildConfiguration();
}
