/*
 * A coroutine started once in Start loops forever. Each pass counts the frames rendered over
 * frequency seconds and writes the rounded rate to the FPS text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.updateFPS());
	}

	private IEnumerator updateFPS()
	{
		for (;;)
		{
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(this.frequency);
			// Elapsed real time is measured rather than assumed, because the wait ends on a frame
			// boundary. For example, 31 frames over 0.52 s gives 59.6, shown as "FPS:60".
			float elapsed = Time.realtimeSinceStartup - lastTime;
			int frames = Time.frameCount - lastFrameCount;
			this.framesPerSec = Mathf.RoundToInt(frames / elapsed);
			this.FPS.text = "FPS:" + this.framesPerSec.ToString();
		}
	}

	public Text FPS;

	internal float frequency = 0.5f;

	internal int framesPerSec;
}
