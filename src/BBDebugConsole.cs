/*
 * A single debug log that keeps messages in memory and appends each one to console.txt in the
 * documents directory. The instance property finds the scene's console on first use and loads the
 * last entries of the file through startup. After a failed search it returns null without
 * searching again. drawConsole, called from __OnGUI, shows the newest messages in a GUI box while
 * showConsole is on.
 */
using UnityEngine;
using System.Collections;

public class BBDebugConsole : MonoBehaviour {

	// Attach this script as a component of any object to get
	// debugging assistance.
	//
	// You must use this class as a singleton.  Attach it to only one object in the
	// scene.
	
	public bool showConsole = false;
	public bool clearConsoleOnStart = false;
	private string logFile = null;
	private static bool checkedForSharedInstance;
	
	public ArrayList messages = new ArrayList();
	public int lines = 25;
	public int lineHeight = 15;
	public int lineWidth = 300;
	
	private static BBDebugConsole sharedInstance = null;
	public static BBDebugConsole instance {
		get {
			if ( sharedInstance == null )
			{
				// Once a search has failed, later reads return null at once, and addMessage drops
				// its message.
				if ( checkedForSharedInstance ) return null;
				
				sharedInstance = FindObjectOfType( typeof( BBDebugConsole) ) as BBDebugConsole;
				if (sharedInstance == null)
				{
					checkedForSharedInstance = true;
					Debug.Log ( "Could not locate a BBDebugConsole object. You have to have exactly one BBDebugConsole in the scene." );
				}
				else
				{
					sharedInstance.startup();
				}
			}
			return sharedInstance;
		}
	}
	
	public void BBBackquoteButtonPressed()
	{
		showConsole = !showConsole;
	}
	
	// Use this for initialization
	void Start () {
		addMessage( "console starting up..." );
		BBNotificationServer.instance.addObserver( this.gameObject, "BBBackquoteButtonPressed" );
	}
	
	void startup()
	{
		if ( logFile == null )
		{
			logFile = BBSystemHelper.documentsDirectory() + "console.txt";
		}
		string fileText = BBSystemHelper.stringWithContentsOfFile( logFile );
		if ( fileText == null ) return;
		
		string[] lines = fileText.Split( "\n"[ 0 ] );
		// Walks back from the last line and inserts at the front, so messages keep file order.
		// Example: 30 lines with lines set to 25 loads indexes 5 to 29. An empty string after a
		// trailing newline is counted as one of them.
		for ( int i = lines.Length; i > 0 && i > lines.Length - this.lines; i-- )
		{
			messages.Insert( 0, lines[ i - 1 ] );
		}
	}
	
	void __OnGUI()
	{
		if ( showConsole )
		{
			drawConsole();
		}
	}
	
	public static void addMessage( string message )
	{
		if ( instance != null ) instance.addLogMessage( message );
	}
	
	public void addLogMessage( string message )
	{
		messages.Add( message );
		if ( logFile == null )
		{
			logFile = BBSystemHelper.documentsDirectory() + "console.txt";
		}
		BBSystemHelper.writeStringToFile( logFile, message + "\n", true );
	}
	
	void drawConsole()
	{
		Rect consoleRect = new Rect( 40, 30, lineWidth + 20, 30 + ( lineHeight * lines ) );
		GUI.Box( consoleRect, "Debug Console" );
		
		Rect textRect = new Rect( 50, 50, lineWidth, lineHeight );
		
		// Only the last lines messages are drawn, each lineHeight below the one before, starting
		// 50 px from the top.
		int start = messages.Count - lines;
		
		if ( start < 0 ) start = 0;
		
		for ( int i = start; i < messages.Count; i++ )
		{
			GUI.Label( textRect, messages[ i ] as string );
			textRect.y += lineHeight;
		}
	}
}
