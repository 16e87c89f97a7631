// Stand-in for the radar (minimap) asset: plain behaviours that are switched on and off; nothing is drawn.
using UnityEngine;

public class RadarSystem : MonoBehaviour { }

public class RadarArrows : MonoBehaviour { }
