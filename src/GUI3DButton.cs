/*
 * An interactive object whose press, release and click do nothing.
 */
using UnityEngine;

public class GUI3DButton : GUI3DInteractiveObject
{
}
