// Stand-in for NGUI's UITexture widget: it keeps the texture and material it is given and draws nothing.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public Material material;
}
