// Stand-in for the ad banner: it serves no ads, it prints what the game asks of it.
using System;
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	bool disabled;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void ShowAds()
	{
		if (!disabled)
			Console.WriteLine("ads shown");
	}

	public void HideAds()
	{
		Console.WriteLine("ads hidden");
	}

	public void DisableAds()
	{
		disabled = true;
		Console.WriteLine("ads disabled");
	}
}
