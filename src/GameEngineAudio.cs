/*
 * The game's interface sounds.
 */
public class GameEngineAudio
{
	/// <summary>
	/// Constructing an instance makes a GameObject named Click to carry the click source.
	/// </summary>
	public UnityEngine.AudioSource audioSourceClick = new UnityEngine.GameObject("Click").AddComponent<UnityEngine.AudioSource>();
	
	public void Click(bool playSound)
	{
		if(playSound)
			audioSourceClick.Play();
	}
}
