/*
 * Named static colours for shared use, with channels in the 0 to 1 range; the three-argument
 * constructor leaves alpha at 1.
 */
using UnityEngine;

public class TrackBuildRColours
{		
	public static Color RED	 	  = new Color(0.6f, 0.0f, 0.0f);
	public static Color GREEN	  = new Color(0.0f, 0.5f, 0.0f);
	public static Color BLUE	  = new Color(0.0f, 0.0f, 0.6f);	
	public static Color CYAN	  = new Color(0.0f, 0.3f, 0.8f);
	public static Color PURPLE	  = new Color(0.8f, 0.0f, 0.8f);
	
	/// <summary>
	/// Each grey has equal channels, running from near white to near black.
	/// </summary>
	public static Color LIGHT_GREY = new Color(0.9f, 0.9f, 0.9f);
	public static Color GREY = new Color(0.5f, 0.5f, 0.5f);
	public static Color DARK_GREY  = new Color(0.2f, 0.2f, 0.2f);
}
