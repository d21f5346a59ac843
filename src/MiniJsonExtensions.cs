/*
 * Extension wrappers over MiniJSON: a table encodes to a JSON string, and a JSON string decodes to
 * an ArrayList or a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions
{
	public static string toJson( this Hashtable obj )
	{
		return MiniJSON.jsonEncode( obj );
	}
	
	
	public static string toJson( this Dictionary<string,string> obj )
	{
		return MiniJSON.jsonEncode( obj );
	}

	
	public static ArrayList arrayListFromJson( this string json )
	{
		// The as-cast gives null, not an exception, when the decoded root is not an array.
		return MiniJSON.jsonDecode( json ) as ArrayList;
	}

	
	public static Hashtable hashtableFromJson( this string json )
	{
		return MiniJSON.jsonDecode( json ) as Hashtable;
	}
}
