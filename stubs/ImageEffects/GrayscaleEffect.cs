// Stand-in for Unity's standard GrayscaleEffect image effect: a plain behaviour switched on and off; nothing is drawn.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour { }
