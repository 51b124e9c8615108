/*
 * Builds one LineRenderer on the first point at start, then each frame copies every point's
 * position into it, drawing a line through them in array order.
 */
using UnityEngine;

namespace StickyStickStuckPackage{
	public class DrawRope : MonoBehaviour {
		public GameObject[] points;
		public Material material;
		public float StartSize = 0.1f;
		public float EndSize = 0.1f;
		
		/// <summary>
		/// Stays null until CreateLine runs, so RenderRope does nothing before then.
		/// </summary>
		LineRenderer line;
		// Use this for initialization
		void Start () {
			CreateLine();
		}
		
		// Update is called once per frame
		void Update () {
			RenderRope();
		}
		
		void RenderRope(){
			if (line != null){
				int i = 0;
				
		    	foreach(var item in points){
					line.SetPosition(i, item.transform.position);
					i++;
				}
			}
		}
		
		void CreateLine(){
			if (line == null){
				// Requires at least one point; the renderer lives on the first point's object, not
				// on this one.
				line = points[0].AddComponent<LineRenderer>();
				// One vertex per point, so the indices written by RenderRope match the array.
				line.SetVertexCount(points.Length);
				line.SetWidth(StartSize, EndSize);
				
				if (material != null){
					line.material = material;
				}
			}
		}
	}
}
