/*
 * Editor marker for a placed scene element, carrying its template type and id, instance id, group,
 * visibility flag and radius R. Gizmos draw a sphere of radius R, tinted by TemplateType with gray
 * for unlisted types, plus a small white sphere at its position while it is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneElement : MonoBehaviour
{
	public SceneElementType TemplateType;
	public int TemplateId;

	public int InstanceId;

	public int Group;

	public bool Visible;

	public float R = 50f;

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.white;
		float radius = 0.4f;
		Vector3 position = base.transform.position;
		Gizmos.DrawSphere(position, radius);
	}

	private void OnDrawGizmos()
	{
		Color color = Color.gray;
		// Board and Ovary share the same blue tint, and Pet and TurnTable share pure red.
		switch (this.TemplateType)
		{
		case SceneElementType.Dummy:
			color = new Color(0.25f, 1f, 0.25f);
			break;
		case SceneElementType.Npc:
			color = new Color(1f, 1f, 0.25f);
			break;
		case SceneElementType.Monster:
			color = new Color(1f, 0.25f, 0.25f);
			break;
		case SceneElementType.Board:
			color = new Color(0.5f, 0.5f, 1f);
			break;
		case SceneElementType.Ovary:
			color = new Color(0.5f, 0.5f, 1f);
			break;
		case SceneElementType.Pet:
			color = new Color(1f, 0f, 0f);
			break;
		case SceneElementType.TurnTable:
			color = new Color(1f, 0f, 0f);
			break;
		}
		Gizmos.color = color;
		Vector3 position = base.transform.position;
		Gizmos.DrawSphere(position, this.R);
		if (this.Visible)
		{
			Gizmos.color =color;
			Gizmos.DrawSphere(position, this.R);
		}
	}
}
