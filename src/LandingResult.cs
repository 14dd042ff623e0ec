/*
 * The outcome of a jump's landing.
 */
public enum LandingResult
{
	None,
	Success,
	Fail
}
