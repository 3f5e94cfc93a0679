using UnityEngine;

/// <summary>
/// Mini game on MasterObject; groundSoundScript looks it up and uses none of its members.
/// </summary>
public class miniGameScript : MonoBehaviour {
}
