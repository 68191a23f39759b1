/*
 * A script with one public flag, isReached, placed on each stop.
 */
using UnityEngine;

public class Passenger : MonoBehaviour {
	public bool isReached;
}
