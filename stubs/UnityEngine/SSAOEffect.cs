// Stand-in for SSAOEffect, the screen-space ambient occlusion image effect of Unity's Standard
// Assets: a component that is on or off. Nothing is rendered here.
using UnityEngine;

public class SSAOEffect : MonoBehaviour { }
