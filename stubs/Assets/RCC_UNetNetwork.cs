// Stand-in for the car physics asset's network sync component: the four records it sends and
// their sync lists, whose items go through Unity.GeneratedNetworkCode's writers and readers.
using UnityEngine;
using UnityEngine.Networking;
using Unity;

/// <summary>
/// A plain MonoBehaviour here, while the asset's component derives from UNET's NetworkBehaviour;
/// this stub keeps only the four records and their lists.
/// </summary>
public class RCC_UNetNetwork : MonoBehaviour
{
    public struct VehicleInput
    {
        public float gasInput, brakeInput, steerInput, handbrakeInput, boostInput, clutchInput, idleInput;
        public int gear, direction;
        public bool changingGear;
        public float fuelInput;
        public bool engineRunning, canGoReverseNow;
    }

    public struct VehicleLights
    {
        public bool lowBeamHeadLightsOn, highBeamHeadLightsOn;
        public RCC_CarControllerV3.IndicatorsOn indicatorsOn;
    }

    public struct VehicleTransform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 rigidLinearVelocity, rigidAngularVelocity;
    }

    public struct VehicleConfigurations
    {
        public int gear, direction;
        public bool changingGear, semiAutomaticGear;
        public float fuelInput;
        public bool engineRunning;
        public float[] cambers;
        public bool applyEngineTorqueToExtraRearWheelColliders;
        public RCC_CarControllerV3.WheelType wheelTypeChoise;
        public float biasedWheelTorque;
        public bool canGoReverseNow;
        public float engineTorque, brakeTorque, minEngineRPM, maxEngineRPM, engineInertia;
        public bool useRevLimiter, useExhaustFlame, useClutchMarginAtFirstGear;
        public float highspeedsteerAngle, highspeedsteerAngleAtspeed, antiRollFrontHorizontal, antiRollRearHorizontal, antiRollVertical;
        public float maxspeed, engineHeat, engineHeatMultiplier;
        public int totalGears;
        public float gearShiftingDelay, gearShiftingThreshold, clutchInertia;
        public bool NGear;
        public float launched;
        public bool ABS, TCS, ESP, steeringHelper, tractionHelper, applyCounterSteering, useNOS, useTurbo;
    }

    public class SyncListVehicleInput : SyncListStruct<VehicleInput>
    {
        public override void SerializeItem(NetworkWriter writer, VehicleInput item) { GeneratedNetworkCode._WriteVehicleInput_RCC_UNetNetwork(writer, item); }
        public override VehicleInput DeserializeItem(NetworkReader reader) { return GeneratedNetworkCode._ReadVehicleInput_RCC_UNetNetwork(reader); }
    }

    public class SyncListVehicleLights : SyncListStruct<VehicleLights>
    {
        public override void SerializeItem(NetworkWriter writer, VehicleLights item) { GeneratedNetworkCode._WriteVehicleLights_RCC_UNetNetwork(writer, item); }
        public override VehicleLights DeserializeItem(NetworkReader reader) { return GeneratedNetworkCode._ReadVehicleLights_RCC_UNetNetwork(reader); }
    }

    public class SyncListVehicleTransform : SyncListStruct<VehicleTransform>
    {
        public override void SerializeItem(NetworkWriter writer, VehicleTransform item) { GeneratedNetworkCode._WriteVehicleTransform_RCC_UNetNetwork(writer, item); }
        public override VehicleTransform DeserializeItem(NetworkReader reader) { return GeneratedNetworkCode._ReadVehicleTransform_RCC_UNetNetwork(reader); }
    }

    public class SyncListVehicleConfigurations : SyncListStruct<VehicleConfigurations>
    {
        public override void SerializeItem(NetworkWriter writer, VehicleConfigurations item) { GeneratedNetworkCode._WriteVehicleConfigurations_RCC_UNetNetwork(writer, item); }
        public override VehicleConfigurations DeserializeItem(NetworkReader reader) { return GeneratedNetworkCode._ReadVehicleConfigurations_RCC_UNetNetwork(reader); }
    }
}
