/*
 * The side a platform faces.
 */
public enum PlatformDirection
{
	Left,
	Right
}
