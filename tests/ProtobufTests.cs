/*
 * Each test builds a populated framework object, wraps it in its Protobuf* type, serialises it
 * with ToProtobufBytes, parses the bytes with FromProtobufBytes<T> and rebuilds a framework object
 * from the parsed message. The area test compares members directly. The firmware and health tests
 * project both objects onto object arrays in a fixed order, so a single Assert.Equal covers every
 * listed field and reports the first index that differs.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Core.Health;
using Witness.Framework.Core.Protobuf;
using Witness.Framework.Core.Protobuf.Health;
using Witness.Framework.Core.Protobuf.Radar;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L8: framework objects go into their Protobuf* form, through ToProtobufBytes and
    /// FromProtobufBytes, and back into equal framework objects.
    /// </summary>
    public class ProtobufTests
    {
        /// <summary>
        /// Only X and Y are set and every other member keeps its default, so the position and point
        /// comparisons also cover those defaults coming back unchanged.
        /// </summary>
        private static Vector3 V(double x, double y)
        {
            return new Vector3 { X = x, Y = y };
        }

        [Fact]
        public void AreaWithItsPositionAndVerticesSurvivesTheWire()
        {
            // The coordinates include negative and fractional values, so any lost sign or
            // truncated fraction would make the point comparison fail.
            var area = new Area(new List<Vector3> { V(1.5, -2), V(30, -2), V(30, 40.25) })
            {
                Id = 7, Name = "North gate", Position = V(12.5, -3.75)
            };

            var bytes = new ProtobufArea(area).ToProtobufBytes();
            // The Area constructor that takes a ProtobufArea turns the parsed message back into a
            // framework object.
            var back = new Area(bytes.FromProtobufBytes<ProtobufArea>());

            Assert.Equal(7, back.Id);
            Assert.Equal("North gate", back.Name);
            // Active is never set on the source, so this checks the value that comes back when it
            // is left unset.
            Assert.True(back.Active);
            Assert.Equal(area.Position, back.Position);
            // xUnit compares the two sequences element by element, so the vertex count and order
            // must both survive.
            Assert.Equal(area.Points, back.Points);
        }

        [Fact]
        public void RadarFirmwareMessageAndHealthInfoSurviveTheWire()
        {
            // BuildDate carries 890 milliseconds, so sub-second precision is tested.
            // FrontEndSerial 9876543210 is above 4294967295 and would change if it were narrowed
            // to 32 bits. MAC5 0xFF is the largest byte value.
            var firmware = new FirmwareBase
            {
                SerialNo = 1234, Mode = RadarMode.Averaging800M, RadarType = RadarModels.Rm200,
                BuildDate = new DateTime(2016, 3, 4, 5, 6, 7, 890), ServiceDate = new DateTime(2019, 1, 2),
                FrontEndSerial = 9876543210UL, AASerial = 11, ADSerial = 12, FirmwareVersion = new Version(2, 3, 4, 5),
                RMBVersion = "R7", MaxRangeTX = 800, FFTSize = 512, ADCSize = 1024, IP = "192.168.1.50", Port = 4001,
                MAC4 = 0x0A, MAC5 = 0xFF, SubnetMask = "255.255.255.0", DefaultGateway = "192.168.1.1",
                EncoderMax = 4095, EncoderOffset = 17, ExpectedPacketRate = 250, ExpectedRotationFrequency = 4
            };
            // A fresh Guid on each run means RadarId can only match if the id is carried through
            // the bytes.
            var radarId = Guid.NewGuid();
            var health = new HealthInfo(HealthType.Temperature, HealthStatus.Warning, 71.5, 6.5)
            {
                Changed = true, Max = 65, Min = -10
            };

            // The whole round trip happens in one expression: message, Protobuf wrapper, bytes,
            // parsed wrapper, then a new RadarFirmwareMessage.
            var message = new RadarFirmwareMessage(
                new ProtobufRadarFirmwareMessage(new RadarFirmwareMessage(radarId, firmware))
                    .ToProtobufBytes().FromProtobufBytes<ProtobufRadarFirmwareMessage>());
            var healthBack = new HealthInfo(
                new ProtobufHealthInfo(health).ToProtobufBytes().FromProtobufBytes<ProtobufHealthInfo>());

            // SOFReleaseDate is left out: ProtobufFirmware always sends it as 0 by design.
            Func<IFirmware, object[]> fields = f => new object[]
            {
                f.SerialNo, f.Mode, f.RadarType, f.BuildDate, f.ServiceDate, f.FrontEndSerial, f.AASerial,
                f.ADSerial, f.FirmwareVersion, f.RMBVersion, f.MaxRangeTX, f.FFTSize, f.ADCSize, f.IP, f.Port,
                f.MAC4, f.MAC5, f.SubnetMask, f.DefaultGateway, f.EncoderMax, f.EncoderOffset, f.MACAddress,
                f.ExpectedPacketRate, f.ExpectedRotationFrequency
            };
            Assert.Equal(radarId, message.RadarId);
            // MACAddress is never assigned here, so both sides are compared on whatever value each
            // object reports.
            Assert.Equal(fields(firmware), fields(message.Firmware));

            Func<HealthInfo, object[]> healthFields = h => new object[]
            {
                h.HealthType, h.HealthStatus, h.Value, h.Delta, h.Changed, h.Max, h.Min
            };
            // Changed, Max and Min are set outside the constructor, so this checks that the
            // Protobuf form carries them as well.
            Assert.Equal(healthFields(health), healthFields(healthBack));
        }
    }
}
