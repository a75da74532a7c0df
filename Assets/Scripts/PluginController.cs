/*
 * Unity component that holds a single private flag, initialized to false.
 */
using UnityEngine;

public class PluginController : MonoBehaviour
{
	private bool iAdShowing = false;
}
