/*
 * Shows a two-point line between the given positions and hides it on StopDraw.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class DotLiner : MonoBehaviour {
	private LineRenderer lineRender;
	private Renderer renderer;
	private Vector2 posStart;
	private Vector2 posEnd;

	private void Awake(){
		lineRender = GetComponent<LineRenderer>();
		renderer = GetComponent<Renderer>();

		lineRender.SetVertexCount(2);
		lineRender.enabled = false;
	}
	
	public void StartDraw(Vector2 _start, Vector2 _end){
		posStart = _start;
		posEnd = _end;
		
		DrawLine();
	}

	public void StopDraw(){
		lineRender.enabled = false;
	}

	void DrawLine(){
		lineRender.enabled = true;
		
		lineRender.SetPosition(0, posStart);
		lineRender.SetPosition(1,  posEnd);
		
		// The texture scale equals the line length and the wrap mode repeats, so the texture tiles
		// once per world unit; a 3-unit line shows it three times.
		renderer.material.mainTextureScale = new Vector2(Vector2.Distance(posStart,posEnd),1);
		
		renderer.material.mainTexture.wrapMode = TextureWrapMode.Repeat;
		
	}	
}
