/*
 * Drives MbMasterDriver over TCP against the device simulator and a silent listener, checking the
 * frames sent and received, the returned data, error codes and time-outs. Each test sets the
 * static connection settings and connects through ConnectTo, then runs transactions on the
 * instance driver. It reads the frames back from the shared info object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// The rules of the Modbus master library, through MbMasterDriver against the device simulator.
    /// </summary>
    public class MasterLibraryTests : GuiTest
    {
        /// <summary>
        /// xUnit builds a new test class for each test, so each test gets its own driver and info,
        /// while the static connection settings are set again by ConnectTo.
        /// </summary>
        private MbMasterDriver driver = new MbMasterDriver();
        private ModbusPacketInfo info = new ModbusPacketInfo();

        private void ConnectTo(int port)
        {
            MbMasterDriver.commParams = new CommParams { mbTcpMode = true, ipAddress = "127.0.0.1", tcpPortNo = (uint)port, timeOut = 300 };
            // A nonzero result means connected, as the authorisation test shows Connect returning
            // 0 when refused.
            Assert.NotEqual(0, MbMasterDriver.Connect());
        }

        private static string Hex(byte[] frame, int length)
        {
            // Bytes 1 and 15 give "01-0F".
            return BitConverter.ToString(frame, 0, length);
        }

        [Fact]
        public void RegisterReadAndCoilWriteCarryWholeFramesAndData()
        {
            StartDevice();
            ConnectTo(devicePort);
            byte[] registers = new byte[4];
            Assert.Equal(0, driver.DoMbTransaction(0, 1, 4, 101, 2, registers, 0, info));
            // The frame is transaction 00-00, protocol 00-00, length 00-06, unit 01, function 04,
            // start 0x0064 = 100 and count 2, so the one-based address 101 goes out as 100.
            Assert.Equal("00-00-00-00-00-06-01-04-00-64-00-02", Hex(info.txPacket, info.txPacketLength));
            // The reply carries byte count 04 and the big-endian values 0x0064 and 0x0065, which
            // the driver must store so that BitConverter reads 100 and 101 on the host.
            Assert.Equal("00-00-00-00-00-07-01-04-04-00-64-00-65", Hex(info.rxPacket, info.rxPacketLength));
            Assert.Equal(new ushort[] { 100, 101 }, new[] { BitConverter.ToUInt16(registers, 0), BitConverter.ToUInt16(registers, 2) });
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d{3}$", info.txTime.ToString());

            Assert.Equal(0, driver.DoMbTransaction(0, 1, 15, 3, 3, new byte[] { 1, 0, 1 }, 0, info));
            // Coils 3 to 5 go out as start 0x0002 and count 3, with one data byte 0x05: the values
            // 1,0,1 are packed lowest bit first, giving 1 + 4 = 5.
            Assert.Equal("00-00-00-00-00-08-01-0F-00-02-00-03-01-05", Hex(info.txPacket, info.txPacketLength));
            byte[] coils = new byte[4];
            Assert.Equal(0, driver.DoMbTransaction(0, 1, 1, 2, 4, coils, 0, info));
            // Reading four coils from address 2 gives one byte per coil: coil 2 was never written
            // and reads 0, followed by the 1,0,1 just written.
            Assert.Equal(new byte[] { 0, 1, 0, 1 }, coils);
        }

        [Fact]
        public void AddressBeyondTheTablesGivesAnExceptionResponse()
        {
            StartDevice();
            ConnectTo(devicePort);
            Assert.Equal((byte)ModbusErrors.EXCEPTION_RESPONSE, driver.DoMbTransaction(0, 1, 3, 10001, 1, new byte[2], 0, info));
            // Byte 8 is the exception code, which follows the seven-byte header and the function
            // byte.
            Assert.Equal((byte)ModbusExceptionCodes.ILLEGAL_DATA_ADDRESS, info.rxPacket[8]);
        }

        [Fact]
        public void ATransactionThatThrowsLetsTheNextOneRun()
        {
            StartDevice();
            ConnectTo(devicePort);
            // A null info makes the call throw. The next call runs on another task with a
            // five-second limit, so a call left blocked by the failure fails the test instead of
            // hanging it.
            Assert.Throws<NullReferenceException>(() => driver.DoMbTransaction(0, 1, 3, 1, 1, new byte[2], 0, null));
            Task<byte> next = Task.Run(() => driver.DoMbTransaction(0, 1, 3, 1, 1, new byte[2], 0, info));
            Assert.True(next.Wait(5000));
            Assert.Equal(0, next.Result);
        }

        [Fact]
        public void SilentDeviceTimesOut()
        {
            // Port 0 lets the system pick a free port, and the listener never answers, so the 300
            // time-out must expire.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            ConnectTo(((IPEndPoint)silent.LocalEndpoint).Port);
            Assert.Equal((byte)ModbusErrors.READ_WRITE_TIMEOUT, driver.DoMbTransaction(0, 1, 3, 1, 1, new byte[2], 0, info));
            silent.Stop();
        }

        [Fact]
        public void WrongPasswordIsRefusedAndNothingOpensUntilAuthorised()
        {
            StartDevice();
            MethodInfo authorise = typeof(MbMasterDriver).GetMethod("MMPL_SetAuthorisation", BindingFlags.NonPublic | BindingFlags.Static);
            // The private authorisation routine is reached by reflection and returns 0 for this
            // string, after which Connect returns 0.
            Assert.Equal((byte)0, authorise.Invoke(null, new object[] { "@Year-2000,Month-1,Date-1;" }));
            MbMasterDriver.commParams = new CommParams { mbTcpMode = true, ipAddress = "127.0.0.1", tcpPortNo = (uint)devicePort, timeOut = 300 };
            Assert.Equal(0, MbMasterDriver.Connect());

            // Constructing a driver again restores the state in which Connect succeeds.
            new MbMasterDriver();
            Assert.NotEqual(0, MbMasterDriver.Connect());
        }
    }
}
