// SKELETON (to be replaced): GameMissing
// Stand-in skeleton for the game's own classes that are referenced but not present in the two source folders.
using System.Collections.Generic;
using UnityEngine;

public class PersistentStore
{
    public static PersistentStore GetInstance(string storeName) { throw new System.NotImplementedException(); }
    public int GetInt(string key) { throw new System.NotImplementedException(); }
    public string GetString(string key) { throw new System.NotImplementedException(); }
    public void Set(string key, int value) { throw new System.NotImplementedException(); }
    public void Save() { throw new System.NotImplementedException(); }
}


public class levelInfo : MonoBehaviour
{
    public enum wepTypes { Normal, Bomb, Fire, Ice }
    public List<wepTypes> Weapons;
    public List<OTSprite> WeaponsSP;
    public int scoreLev1;
    public int scoreLev2;
    public int scoreLev3;
}

public class BodyLogic : MonoBehaviour
{
    public OTTween OTT;
    public OTAnimation armEmpty;
    public void SwitchWeapon(levelInfo.wepTypes weapon) { throw new System.NotImplementedException(); }
}

public class JoystickN : MonoBehaviour
{
    public bool isDragging;
}

public class assetScript : MonoBehaviour
{
    public enum Points { Fifty }
    public enum State { Dead }
    public GameObject explosionPrefab;
    public Vector3 prevPos;
    public float prevRot;
    public Points points;
    public bool explosive;
    public State curState;
    public bool didBurn;
    public bool sBurn;
}

public class bird_script : MonoBehaviour
{
    public int state;
}

public class slowdown : MonoBehaviour { }

public class press_pause : MonoBehaviour
{
    public Transform ss;
}

public class mainMenuManager { }

public class Manager_Leaderboard
{
    public void RefreshData() { throw new System.NotImplementedException(); }
}

public class GameInstances
{
    public static GameInstances instance;
    public int selectedCountry;
    public string comingFrom;
}

public class CarControl
{
    public float Speed;
}

public class Car_Cameras_Switch { }


