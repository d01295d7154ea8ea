/*
 * Declares a Unity component with no fields or callbacks, so attaching it adds no behavior.
 */
using UnityEngine;

public class HotLoadResUI : MonoBehaviour
{
}
