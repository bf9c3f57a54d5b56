/*
 * Inspector-editable pairing of a GameObject with a transform property, direction and multiplier.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom {
	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;
	[Range(-10f, 10f)]
	public float Multiply;
}
