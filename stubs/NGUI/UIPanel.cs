// Stand-in for NGUI's UIPanel: the widget container; its draw calls are not rebuilt.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
