// Stand-in for the iTween library: MoveBy and FadeTo as tweens that FrameDriver advances with
// scaled time.
using UnityEngine;

public class iTween
{
	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		float done = 0;
		Tween(time, progress =>
		{
			target.transform.position += amount * (progress - done);
			done = progress;
		});
	}

	// Fades the alpha of the target's renderer material.
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Material material = target.GetComponent<MeshRenderer>().material;
		float from = material.color.a;
		Tween(time, progress =>
		{
			Color color = material.color;
			color.a = from + (alpha - from) * progress;
			material.color = color;
		});
	}

	// Calls apply each frame with the share of time passed, up to 1.
	static void Tween(float time, System.Action<float> apply)
	{
		float elapsed = 0;
		FrameDriver.tweens.Add(deltaTime =>
		{
			elapsed += deltaTime;
			apply(System.Math.Min(elapsed / time, 1));
			return elapsed < time;
		});
	}
}
