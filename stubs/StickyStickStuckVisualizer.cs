// Working replacement for the Sticky Stick Stuck package's visualizer: it applies its scene time
// scale each frame; at 0 (the start) the demo waits paused.
using UnityEngine;

namespace StickyStickStuckPackage
{
	public class StickyStickStuckVisualizer : MonoBehaviour
	{
		public float hSceneTimeScale;

		void Update()
		{
			Time.timeScale = hSceneTimeScale;
		}
	}
}
