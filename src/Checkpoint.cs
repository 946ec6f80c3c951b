/*
 * A component that carries only a public checkpoint number and no behaviour.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public int CheckPointNumber;
}
