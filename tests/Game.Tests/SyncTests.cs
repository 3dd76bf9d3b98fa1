/*
 * Round-trips the RCC_UNetNetwork vehicle records and their sync lists through the
 * GeneratedNetworkCode writers and readers and checks that nothing changes. Sent runs a write
 * callback into a fresh NetworkWriter and wraps its bytes in a NetworkReader, so each read sees
 * exactly one written message. The fixed input, lights and pose records and the seeded
 * configurations use non-default values such as negatives and true flags, so a field dropped or
 * reordered by either side shows up as a mismatch.
 */
using System.Linq;
using Unity;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;
using Net = RCC_UNetNetwork;

public class SyncTests
{
    /// <summary>
    /// A new writer per call means the reader always starts at the first byte of this message
    /// alone.
    /// </summary>
    static NetworkReader Sent(System.Action<NetworkWriter> write)
    {
        NetworkWriter writer = new NetworkWriter();
        write(writer);
        return new NetworkReader(writer.ToArray());
    }

    static readonly Net.VehicleInput input = new Net.VehicleInput { gasInput = 0.5f, brakeInput = 0.25f, steerInput = -1f, handbrakeInput = 1f, boostInput = 0.1f, clutchInput = 0.2f, idleInput = 0.3f, gear = -1, direction = -1, changingGear = true, fuelInput = 0.9f, engineRunning = true, canGoReverseNow = true };
    static readonly Net.VehicleLights lights = new Net.VehicleLights { lowBeamHeadLightsOn = true, highBeamHeadLightsOn = false, indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Left };
    static readonly Net.VehicleTransform pose = new Net.VehicleTransform { position = new Vector3(1f, 2f, 3f), rotation = Quaternion.Euler(0f, 90f, 0f), rigidLinearVelocity = new Vector3(4f, 5f, 6f), rigidAngularVelocity = new Vector3(-1f, 0f, 1f) };
    /// <summary>
    /// seed goes into fuelInput and the last camber, so configurations with different seeds differ.
    /// </summary>
    static Net.VehicleConfigurations Config(float seed)
    {
        return new Net.VehicleConfigurations { gear = 3, direction = 1, semiAutomaticGear = true, fuelInput = seed, engineRunning = true, cambers = new[] { 1f, -2f, 3f, seed }, applyEngineTorqueToExtraRearWheelColliders = true, wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD, biasedWheelTorque = 0.5f, engineTorque = 2000f, brakeTorque = 3000f, minEngineRPM = 800f, maxEngineRPM = 7000f, engineInertia = 0.3f, useRevLimiter = true, highspeedsteerAngle = 5f, highspeedsteerAngleAtspeed = 100f, antiRollFrontHorizontal = 1000f, antiRollRearHorizontal = 500f, antiRollVertical = 10f, maxspeed = 260f, engineHeat = 15f, engineHeatMultiplier = 1.5f, totalGears = 70000, gearShiftingDelay = 0.35f, gearShiftingThreshold = 0.8f, clutchInertia = 0.25f, NGear = true, launched = 0.1f, ABS = true, ESP = true, useTurbo = true };
    }

    /// <summary>
    /// Assert.Equal on the whole record would compare the cambers arrays by reference, so they are
    /// checked element by element first and then cleared on both sides.
    /// </summary>
    static void AssertSameConfig(Net.VehicleConfigurations expected, Net.VehicleConfigurations actual)
    {
        Assert.Equal(expected.cambers, actual.cambers);
        expected.cambers = actual.cambers = null;
        Assert.Equal(expected, actual);
    }

    [Fact]
    public void EachRecord_WrittenAndReadBackEqual()
    {
        Assert.Equal(input, GeneratedNetworkCode._ReadVehicleInput_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteVehicleInput_RCC_UNetNetwork(w, input))));
        Assert.Equal(lights, GeneratedNetworkCode._ReadVehicleLights_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteVehicleLights_RCC_UNetNetwork(w, lights))));
        Assert.Equal(pose, GeneratedNetworkCode._ReadVehicleTransform_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteVehicleTransform_RCC_UNetNetwork(w, pose))));
        Net.VehicleConfigurations config = Config(7f);
        AssertSameConfig(config, GeneratedNetworkCode._ReadVehicleConfigurations_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteVehicleConfigurations_RCC_UNetNetwork(w, config))));
    }

    [Fact]
    public void NullFloatArray_ComesBackEmpty()
    {
        // A null float array is written so that it reads back empty, not null; fields after
        // cambers, such as totalGears, still read correctly.
        Assert.Empty(GeneratedNetworkCode._ReadArraySingle_None(Sent(w => GeneratedNetworkCode._WriteArraySingle_None(w, null))));
        Net.VehicleConfigurations config = Config(1f);
        config.cambers = null;
        Net.VehicleConfigurations read = GeneratedNetworkCode._ReadVehicleConfigurations_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteVehicleConfigurations_RCC_UNetNetwork(w, config)));
        Assert.Empty(read.cambers);
        Assert.Equal(70000, read.totalGears);
    }

    [Fact]
    public void SyncLists_ReadReplacesTheOldItemsWithTheThreeWritten()
    {
        var inputs = new Net.SyncListVehicleInput();
        var stale = new Net.SyncListVehicleInput();
        // Reading into a list that already holds items leaves exactly the written ones: the stale
        // gear 9 gives way to 0, 1 and 2.
        stale.AddInternal(new Net.VehicleInput { gear = 9 });
        for (int i = 0; i < 3; i++) { var item = input; item.gear = i; inputs.AddInternal(item); }
        GeneratedNetworkCode._ReadStructSyncListVehicleInput_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteStructSyncListVehicleInput_RCC_UNetNetwork(w, inputs)), stale);
        Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, stale.Count).Select(i => stale.GetItem(i).gear));

        var lightList = new Net.SyncListVehicleLights();
        var staleLights = new Net.SyncListVehicleLights();
        staleLights.AddInternal(lights);
        foreach (var on in new[] { RCC_CarControllerV3.IndicatorsOn.Off, RCC_CarControllerV3.IndicatorsOn.Right, RCC_CarControllerV3.IndicatorsOn.All })
            lightList.AddInternal(new Net.VehicleLights { indicatorsOn = on });
        GeneratedNetworkCode._ReadStructSyncListVehicleLights_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteStructSyncListVehicleLights_RCC_UNetNetwork(w, lightList)), staleLights);
        Assert.Equal(Enumerable.Range(0, 3).Select(lightList.GetItem), Enumerable.Range(0, staleLights.Count).Select(staleLights.GetItem));

        var poses = new Net.SyncListVehicleTransform();
        var stalePoses = new Net.SyncListVehicleTransform();
        // Two stale poses against three written ones show the read neither keeps old slots nor
        // drops new ones.
        stalePoses.AddInternal(pose);
        stalePoses.AddInternal(pose);
        for (int i = 0; i < 3; i++) { var item = pose; item.position = new Vector3(i, 0f, 0f); poses.AddInternal(item); }
        GeneratedNetworkCode._ReadStructSyncListVehicleTransform_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteStructSyncListVehicleTransform_RCC_UNetNetwork(w, poses)), stalePoses);
        Assert.Equal(Enumerable.Range(0, 3).Select(poses.GetItem), Enumerable.Range(0, stalePoses.Count).Select(stalePoses.GetItem));

        var configs = new Net.SyncListVehicleConfigurations();
        var staleConfigs = new Net.SyncListVehicleConfigurations();
        staleConfigs.AddInternal(Config(99f));
        // Seeds 0, 1 and 2 make each written configuration distinct, so the per-index check also
        // proves the order.
        for (int i = 0; i < 3; i++) configs.AddInternal(Config(i));
        GeneratedNetworkCode._ReadStructSyncListVehicleConfigurations_RCC_UNetNetwork(Sent(w => GeneratedNetworkCode._WriteStructSyncListVehicleConfigurations_RCC_UNetNetwork(w, configs)), staleConfigs);
        Assert.Equal(3, staleConfigs.Count);
        for (int i = 0; i < 3; i++) AssertSameConfig(Config(i), staleConfigs.GetItem(i));
    }
}
