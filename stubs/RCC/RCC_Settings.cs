// Stand-in for Realistic Car Controller's shared settings: the steering input in use.
public class RCC_Settings
{
    /// <summary>The one settings object, under both names the game uses.</summary>
    public static RCC_Settings instance = new RCC_Settings();

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;

    public static RCC_Settings Instance
    {
        get { return instance; }
    }
}
