using UnityEngine;

public class BestGame : MonoBehaviour
{
	public static BestGame Instance = null;
	public AudioClip eatSound;//звук поедания, играет в цикле пока мороженое нажато
	public IceCream iceCream;

	const float zoomStep = 0.1f;//на сколько уменьшается мороженое за один лизок

	void Awake()
	{
		Instance = this;
	}

	// Each lick eats the ice cream by one step of its scale, never below zero.
	public void CalcZoom ()
	{
		Vector3 scale = iceCream.iceCream.localScale;
		iceCream.iceCream.localScale = new Vector3(System.Math.Max(scale.x - zoomStep, 0), System.Math.Max(scale.y - zoomStep, 0), System.Math.Max(scale.z - zoomStep, 0));
	}
}
