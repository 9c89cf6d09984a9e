/*
 * Declares an empty component with only a parameterless constructor and no behaviour.
 */
using UnityEngine;

public class MisionScript : MonoBehaviour {
	public MisionScript()
	{
	}
}
