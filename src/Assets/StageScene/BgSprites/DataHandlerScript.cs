/*
 * Static wrappers over Unity PlayerPrefs. SetData picks its overload from the value's type, so a
 * string "0" and an int 0 are read back by different getters. A getter returns its type's default
 * for a key that was never set.
 */
using UnityEngine;

public class DataHandlerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	public static void SetData(string str,int val) {     	
	 	PlayerPrefs.SetInt(str,val);
	}
	
	public static void SetData(string str,float val) {     	
	 	PlayerPrefs.SetFloat(str,val);
	}
	
	public static void SetData(string str,string val) {     	
	 	PlayerPrefs.SetString(str,val);
	}
	
	public static int GetDataInt(string str) {     	
	 	return(PlayerPrefs.GetInt(str));
	}
	
	
	public static float GetDataFloat(string str) {     	
	 	return(PlayerPrefs.GetFloat(str));
	}
	
	public static string GetDataString(string str) {     	
	 	return(PlayerPrefs.GetString(str));
	}
	
	
	
	
}
