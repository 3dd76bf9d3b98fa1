/*
 * Binary read and write routines for the vehicle data exchanged by RCC_UNetNetwork over
 * UnityEngine.Networking, covering per-struct field layouts, a float-array layout and four
 * synchronized lists. Each reader consumes fields in exactly the order its matching writer emits
 * them, so a field added, removed or moved on one side must change on the other too. Lists and
 * arrays go out as a ushort count followed by that many items, and list items go through the
 * list's own SerializeItem and DeserializeItem. VehicleConfigurations nests the float-array layout
 * for cambers.
 */
namespace Unity
{
    using UnityEngine.Networking;

    /// <summary>
    /// Holds only static methods and no fields, so nothing carries over between calls.
    /// </summary>
    public class GeneratedNetworkCode
    {
        /// <summary>
        /// Replaces the list's contents: it is cleared first and then refilled with count items, so
        /// a count of 0 leaves it empty.
        /// </summary>
        public static void _ReadStructSyncListVehicleTransform_RCC_UNetNetwork(NetworkReader reader, RCC_UNetNetwork.SyncListVehicleTransform instance)
        {
            // This 16-bit count is the prefix that the paired writer emits.
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
            {
                instance.AddInternal(instance.DeserializeItem(reader));
            }
        }

        /// <summary>
        /// Writes the ushort Count, then each item in index order through the list's SerializeItem.
        /// </summary>
        public static void _WriteStructSyncListVehicleTransform_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleTransform value)
        {
            ushort count = value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
            {
                value.SerializeItem(writer, value.GetItem(i));
            }
        }

        /// <summary>
        /// Same count-then-items layout as the VehicleTransform list, here for VehicleInput items.
        /// </summary>
        public static void _ReadStructSyncListVehicleInput_RCC_UNetNetwork(NetworkReader reader, RCC_UNetNetwork.SyncListVehicleInput instance)
        {
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
            {
                instance.AddInternal(instance.DeserializeItem(reader));
            }
        }

        /// <summary>
        /// Mirror of the VehicleInput list reader above.
        /// </summary>
        public static void _WriteStructSyncListVehicleInput_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleInput value)
        {
            ushort count = value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
            {
                value.SerializeItem(writer, value.GetItem(i));
            }
        }

        /// <summary>
        /// A null array is written as length 0, so it reads back as an empty array rather than
        /// null; for example, {1.5f, -2f} goes out as 2 followed by two floats.
        /// </summary>
        public static void _WriteArraySingle_None(NetworkWriter writer, float[] value)
        {
            if (value == null)
            {
                writer.Write((ushort)0);
                return;
            }
            ushort length = (ushort)value.Length;
            writer.Write(length);
            for (ushort i = 0; i < value.Length; i++)
            {
                writer.Write(value[i]);
            }
        }

        public static float[] _ReadArraySingle_None(NetworkReader reader)
        {
            // ReadUInt16 widens into int here, so length is always 0 to 65535.
            int length = reader.ReadUInt16();
            // An empty array is returned for 0, so callers never get null from this reader.
            if (length == 0)
            {
                return new float[0];
            }
            // Then reads exactly length floats, in order.
            float[] values = new float[length];
            for (int i = 0; i < length; i++)
            {
                values[i] = reader.ReadSingle();
            }
            return values;
        }

        /// <summary>
        /// Same count-then-items layout, for VehicleConfigurations items.
        /// </summary>
        public static void _ReadStructSyncListVehicleConfigurations_RCC_UNetNetwork(NetworkReader reader, RCC_UNetNetwork.SyncListVehicleConfigurations instance)
        {
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
            {
                instance.AddInternal(instance.DeserializeItem(reader));
            }
        }

        public static void _WriteStructSyncListVehicleConfigurations_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleConfigurations value)
        {
            ushort count = value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
            {
                value.SerializeItem(writer, value.GetItem(i));
            }
        }

        /// <summary>
        /// Same count-then-items layout, for VehicleLights items.
        /// </summary>
        public static void _ReadStructSyncListVehicleLights_RCC_UNetNetwork(NetworkReader reader, RCC_UNetNetwork.SyncListVehicleLights instance)
        {
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
            {
                instance.AddInternal(instance.DeserializeItem(reader));
            }
        }

        public static void _WriteStructSyncListVehicleLights_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleLights value)
        {
            ushort count = value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
            {
                value.SerializeItem(writer, value.GetItem(i));
            }
        }

        /// <summary>
        /// C# evaluates object initializer assignments in textual order, so each read takes the
        /// next field on the wire. The layout is seven floats, packed gear and direction, a bool, a
        /// float, then two bools, and it must match _WriteVehicleInput_RCC_UNetNetwork.
        /// </summary>
        public static RCC_UNetNetwork.VehicleInput _ReadVehicleInput_RCC_UNetNetwork(NetworkReader reader)
        {
            return new RCC_UNetNetwork.VehicleInput
            {
                gasInput = reader.ReadSingle(),
                brakeInput = reader.ReadSingle(),
                steerInput = reader.ReadSingle(),
                handbrakeInput = reader.ReadSingle(),
                boostInput = reader.ReadSingle(),
                clutchInput = reader.ReadSingle(),
                idleInput = reader.ReadSingle(),
                gear = (int)reader.ReadPackedUInt32(),
                direction = (int)reader.ReadPackedUInt32(),
                changingGear = reader.ReadBoolean(),
                fuelInput = reader.ReadSingle(),
                engineRunning = reader.ReadBoolean(),
                canGoReverseNow = reader.ReadBoolean()
            };
        }

        /// <summary>
        /// Writes fields in exactly the order the reader above consumes them.
        /// </summary>
        public static void _WriteVehicleInput_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.VehicleInput value)
        {
            writer.Write(value.gasInput);
            writer.Write(value.brakeInput);
            writer.Write(value.steerInput);
            writer.Write(value.handbrakeInput);
            writer.Write(value.boostInput);
            writer.Write(value.clutchInput);
            writer.Write(value.idleInput);
            // gear and direction are cast to uint before packing. In an unchecked context a
            // negative value round-trips: -1 goes out as 4294967295 and the reader's int cast
            // gives -1 again.
            writer.WritePackedUInt32((uint)value.gear);
            writer.WritePackedUInt32((uint)value.direction);
            writer.Write(value.changingGear);
            writer.Write(value.fuelInput);
            writer.Write(value.engineRunning);
            writer.Write(value.canGoReverseNow);
        }

        /// <summary>
        /// Two bools and then the indicator state as a 32-bit int, cast back to
        /// RCC_CarControllerV3.IndicatorsOn; an enum cast does not check that the int names a
        /// defined member.
        /// </summary>
        public static RCC_UNetNetwork.VehicleLights _ReadVehicleLights_RCC_UNetNetwork(NetworkReader reader)
        {
            return new RCC_UNetNetwork.VehicleLights
            {
                lowBeamHeadLightsOn = reader.ReadBoolean(),
                highBeamHeadLightsOn = reader.ReadBoolean(),
                indicatorsOn = (RCC_CarControllerV3.IndicatorsOn)reader.ReadInt32()
            };
        }

        public static void _WriteVehicleLights_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.VehicleLights value)
        {
            writer.Write(value.lowBeamHeadLightsOn);
            writer.Write(value.highBeamHeadLightsOn);
            // The enum goes out as a full Int32, not packed, so it always takes four bytes.
            writer.Write((int)value.indicatorsOn);
        }

        /// <summary>
        /// Position, rotation, then the linear and angular velocities; both sides must agree on
        /// this order.
        /// </summary>
        public static RCC_UNetNetwork.VehicleTransform _ReadVehicleTransform_RCC_UNetNetwork(NetworkReader reader)
        {
            return new RCC_UNetNetwork.VehicleTransform
            {
                position = reader.ReadVector3(),
                rotation = reader.ReadQuaternion(),
                rigidLinearVelocity = reader.ReadVector3(),
                rigidAngularVelocity = reader.ReadVector3()
            };
        }

        public static void _WriteVehicleTransform_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.VehicleTransform value)
        {
            // Order matches _ReadVehicleTransform_RCC_UNetNetwork: position, rotation, linear
            // velocity, angular velocity.
            writer.Write(value.position);
            writer.Write(value.rotation);
            writer.Write(value.rigidLinearVelocity);
            writer.Write(value.rigidAngularVelocity);
        }

        /// <summary>
        /// The longest layout here: packed gear and direction, some flags and fuel, the
        /// variable-length cambers array, then engine, steering, anti-roll, gearbox and
        /// driving-assist settings. wheelTypeChoise arrives as an Int32 cast to
        /// RCC_CarControllerV3.WheelType.
        /// </summary>
        public static RCC_UNetNetwork.VehicleConfigurations _ReadVehicleConfigurations_RCC_UNetNetwork(NetworkReader reader)
        {
            return new RCC_UNetNetwork.VehicleConfigurations
            {
                gear = (int)reader.ReadPackedUInt32(),
                direction = (int)reader.ReadPackedUInt32(),
                changingGear = reader.ReadBoolean(),
                semiAutomaticGear = reader.ReadBoolean(),
                fuelInput = reader.ReadSingle(),
                engineRunning = reader.ReadBoolean(),
                cambers = _ReadArraySingle_None(reader),
                applyEngineTorqueToExtraRearWheelColliders = reader.ReadBoolean(),
                wheelTypeChoise = (RCC_CarControllerV3.WheelType)reader.ReadInt32(),
                biasedWheelTorque = reader.ReadSingle(),
                canGoReverseNow = reader.ReadBoolean(),
                engineTorque = reader.ReadSingle(),
                brakeTorque = reader.ReadSingle(),
                minEngineRPM = reader.ReadSingle(),
                maxEngineRPM = reader.ReadSingle(),
                engineInertia = reader.ReadSingle(),
                useRevLimiter = reader.ReadBoolean(),
                useExhaustFlame = reader.ReadBoolean(),
                useClutchMarginAtFirstGear = reader.ReadBoolean(),
                highspeedsteerAngle = reader.ReadSingle(),
                highspeedsteerAngleAtspeed = reader.ReadSingle(),
                antiRollFrontHorizontal = reader.ReadSingle(),
                antiRollRearHorizontal = reader.ReadSingle(),
                antiRollVertical = reader.ReadSingle(),
                maxspeed = reader.ReadSingle(),
                engineHeat = reader.ReadSingle(),
                engineHeatMultiplier = reader.ReadSingle(),
                totalGears = (int)reader.ReadPackedUInt32(),
                gearShiftingDelay = reader.ReadSingle(),
                gearShiftingThreshold = reader.ReadSingle(),
                clutchInertia = reader.ReadSingle(),
                NGear = reader.ReadBoolean(),
                launched = reader.ReadSingle(),
                ABS = reader.ReadBoolean(),
                TCS = reader.ReadBoolean(),
                ESP = reader.ReadBoolean(),
                steeringHelper = reader.ReadBoolean(),
                tractionHelper = reader.ReadBoolean(),
                applyCounterSteering = reader.ReadBoolean(),
                useNOS = reader.ReadBoolean(),
                useTurbo = reader.ReadBoolean()
            };
        }

        /// <summary>
        /// Mirror of the configurations reader; a null cambers array is sent as length 0 and
        /// arrives as an empty array.
        /// </summary>
        public static void _WriteVehicleConfigurations_RCC_UNetNetwork(NetworkWriter writer, RCC_UNetNetwork.VehicleConfigurations value)
        {
            writer.WritePackedUInt32((uint)value.gear);
            writer.WritePackedUInt32((uint)value.direction);
            writer.Write(value.changingGear);
            writer.Write(value.semiAutomaticGear);
            writer.Write(value.fuelInput);
            writer.Write(value.engineRunning);
            // cambers sits mid-record, so its variable length shifts every later field; the reader
            // must call _ReadArraySingle_None at this same position.
            _WriteArraySingle_None(writer, value.cambers);
            writer.Write(value.applyEngineTorqueToExtraRearWheelColliders);
            writer.Write((int)value.wheelTypeChoise);
            writer.Write(value.biasedWheelTorque);
            writer.Write(value.canGoReverseNow);
            writer.Write(value.engineTorque);
            writer.Write(value.brakeTorque);
            writer.Write(value.minEngineRPM);
            writer.Write(value.maxEngineRPM);
            writer.Write(value.engineInertia);
            writer.Write(value.useRevLimiter);
            writer.Write(value.useExhaustFlame);
            writer.Write(value.useClutchMarginAtFirstGear);
            writer.Write(value.highspeedsteerAngle);
            writer.Write(value.highspeedsteerAngleAtspeed);
            writer.Write(value.antiRollFrontHorizontal);
            writer.Write(value.antiRollRearHorizontal);
            writer.Write(value.antiRollVertical);
            writer.Write(value.maxspeed);
            writer.Write(value.engineHeat);
            writer.Write(value.engineHeatMultiplier);
            // totalGears is packed like gear and direction, while wheelTypeChoise above goes out
            // as a fixed Int32.
            writer.WritePackedUInt32((uint)value.totalGears);
            writer.Write(value.gearShiftingDelay);
            writer.Write(value.gearShiftingThreshold);
            writer.Write(value.clutchInertia);
            writer.Write(value.NGear);
            writer.Write(value.launched);
            writer.Write(value.ABS);
            writer.Write(value.TCS);
            writer.Write(value.ESP);
            writer.Write(value.steeringHelper);
            writer.Write(value.tractionHelper);
            writer.Write(value.applyCounterSteering);
            writer.Write(value.useNOS);
            writer.Write(value.useTurbo);
        }
    }

}
