/*
 * Static methods that take score, index and flag arguments. Every body is empty, so calls return
 * without any effect.
 */
using UnityEngine;

public class Melvinor
{
	public static void submitScore(int score)
	{
	}
	public static void LauchGameCenter()
	{
	}
	public static void FacebookOrTwitter(bool flag)
	{
	}
	public static void RemoveAds()
	{
	}
	public static void PurchsePowerUp(int index)
	{
	}
	public static void IsInGamePlay(bool flag)
	{
	}
	public static void IsInPopUp(bool flag)
	{
	}
}
