// Stand-in for the minimap plug-in's canvas controller, which the HUD enables. Nothing is drawn.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
}
