/*
 * Draws a Gizmo_Color wire sphere at this object's position in the editor.
 */
using UnityEngine;

public class Pivot : MonoBehaviour {

	public float Gizmo_Size = 0.3F;
	public Color Gizmo_Color = Color.red;
	private void OnDrawGizmos()
	{
		Gizmos.color = Gizmo_Color;
		Gizmos.DrawWireSphere(transform.position,Gizmo_Size);
	}
}
