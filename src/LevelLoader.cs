/*
 * Chooses the player's vehicle from the CurrentVehicle pref and turns it on. It moves this object
 * to a spawn point and sets the vehicle's rotation, based on the Mode pref. In Mode 0 it also
 * places the driver and spawns the level prefab. The vehicle is chosen in Awake, which Unity runs
 * before any Start, so Speed here and HUD's delayed read of currentVehicle can rely on it.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {


    public Transform[] VehiclesArray;
    public Transform[] levelsArray = new Transform[GameContants.Total_Levels];
    public Transform[] FreeModeLevel = new Transform[GameContants.FModelevels];
    public Transform Driver;

    public Transform currentVehicle;
    public Transform vehiclePositions;
    public Transform FreeModeVehiclePosition;
    public HUD Timer;
    public RCC_CarControllerV3 Speed;

    void Awake()
    {
        SetVehicle();
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            // Mode 1 uses the single FreeModeVehiclePosition spawn.
            transform.localPosition = new Vector3(FreeModeVehiclePosition.localPosition.x, FreeModeVehiclePosition.localPosition.y, FreeModeVehiclePosition.localPosition.z);
            currentVehicle.localEulerAngles = new Vector3(FreeModeVehiclePosition.localEulerAngles.x, FreeModeVehiclePosition.localEulerAngles.y, FreeModeVehiclePosition.localEulerAngles.z);
        }
        else if (PlayerPrefs.GetInt("Mode") == 0)
        {
            // Mode 0 uses the child of vehiclePositions at GameContants.currentLevel, so there
            // must be at least currentLevel + 1 children.
            transform.localPosition = new Vector3(vehiclePositions.GetChild(GameContants.currentLevel).localPosition.x, vehiclePositions.GetChild(GameContants.currentLevel).localPosition.y, vehiclePositions.GetChild(GameContants.currentLevel).localPosition.z);
            currentVehicle.localEulerAngles = new Vector3(vehiclePositions.GetChild(GameContants.currentLevel).localEulerAngles.x, vehiclePositions.GetChild(GameContants.currentLevel).localEulerAngles.y, vehiclePositions.GetChild(GameContants.currentLevel).localEulerAngles.z);

            // The driver is placed 8 units along x from the spawn, turned to yaw -90. The spawn's
            // local values are assigned to the driver's world position.
            Driver.position = new Vector3(vehiclePositions.GetChild(GameContants.currentLevel).localPosition.x + 8, vehiclePositions.GetChild(GameContants.currentLevel).localPosition.y, vehiclePositions.GetChild(GameContants.currentLevel).localPosition.z);
            Driver.localEulerAngles = new Vector3(vehiclePositions.GetChild(GameContants.currentLevel).localEulerAngles.x, -90, vehiclePositions.GetChild(GameContants.currentLevel).localEulerAngles.z);

        }
    }

    void SetVehicle()
    {
        // With an empty VehiclesArray the loop body never runs and currentVehicle stays
        // unassigned. A stored index past the end of the array throws.
        for (int i = 0; i < VehiclesArray.Length; i++)
        {
            currentVehicle = VehiclesArray[PlayerPrefs.GetInt("CurrentVehicle",0)];
            currentVehicle.gameObject.SetActive(true);
        }
    }

    // Use this for initialization
    void Start ()
    {
        Speed = currentVehicle.GetComponent<RCC_CarControllerV3>();

        if (PlayerPrefs.GetInt("Mode") == 1)
        {

        }
        else if (PlayerPrefs.GetInt("Mode") == 0)
        {
            // Only Mode 0 spawns a level prefab, at the world origin, chosen by
            // GameContants.currentLevel.
            Instantiate(levelsArray[GameContants.currentLevel], Vector3.zero, Quaternion.identity);
        }
    } 
}
