/*
 * Returns true for any reachability other than NotReachable; this reflects network type, not a
 * confirmed internet route.
 */
using UnityEngine;

public static class CheckInternetConnection
{
    public static bool InternetStatus()
    {
    	if (Application.internetReachability != NetworkReachability.NotReachable)
    	{
		    return true;
		}
    	return false;
    }
}
