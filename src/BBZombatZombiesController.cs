using UnityEngine;
using System.Collections;

/// <summary>
/// The zombies on the combat sheet. A horde shows the first zombieCount children of zombieParent;
/// the Kong and Yurr fights show their boss parent instead. Fewer zombies fill fewer rows, and the
/// sheet is lowered by rowHeight for each empty row (slideOffset) so it shows only the rows in use.
/// </summary>
public class BBZombatZombiesController : MonoBehaviour {
	
	public bool isKong = false;
	public bool isYurr = false;
	public int zombieCount = 0;
	public float slideOffset = 0.0f;
	public float killDelay = 0.2f;
	public GameObject notificationDelegate;
	public string notificationMessage;
	
	public GameObject zombieParent;
	public GameObject kongZombieParent;
	public GameObject yurrZombieParent;
	const int zombiesPerRow = 5;
	const float rowHeight = 60.0f;
	
	public void updateZombies() {
		bool isHorde = !isKong && !isYurr;
		zombieParent.SetActiveRecursively( isHorde );
		kongZombieParent.SetActiveRecursively( isKong );
		yurrZombieParent.SetActiveRecursively( isYurr );
		slideOffset = 0.0f;
		if ( !isHorde ) return;
		
		int index = 0;
		foreach ( Transform zombie in zombieParent.transform ) {
			zombie.gameObject.SetActiveRecursively( index < zombieCount );
			index++;
		}
		int rows = ( index + zombiesPerRow - 1 ) / zombiesPerRow;
		int usedRows = ( Mathf.Min( zombieCount, index ) + zombiesPerRow - 1 ) / zombiesPerRow;
		slideOffset = ( rows - usedRows ) * rowHeight;
	}
	
	/// <summary>
	/// Kills numberToKill zombies one every killDelay seconds, each with the sound of soundKey
	/// (an empty key plays none), then sends notificationMessage to notificationDelegate.
	/// </summary>
	public void killZombiesWithSound( string soundKey, int numberToKill ) {
		StartCoroutine( killZombies( soundKey, numberToKill ) );
	}
	
	IEnumerator killZombies( string soundKey, int numberToKill ) {
		for ( int i = 0; i < numberToKill; i++ ) {
			yield return new WaitForSeconds( killDelay );
			killOneZombie();
			if ( soundKey.Length > 0 ) {
				GameObject.Find( "SoundFX" ).SendMessage( "playSoundWithKey", soundKey, SendMessageOptions.DontRequireReceiver );
			}
		}
		notificationDelegate.SendMessage( notificationMessage );
	}
	
	/// <summary>
	/// The last zombie shown falls. A boss stays on the sheet until the combat controller clears it.
	/// </summary>
	void killOneZombie() {
		zombieCount--;
		if ( isKong || isYurr ) return;
		int index = 0;
		foreach ( Transform zombie in zombieParent.transform ) {
			if ( index++ == zombieCount ) zombie.gameObject.SetActiveRecursively( false );
		}
	}
}
