/*
 * Checks hex string and byte conversions, a string's hex dump with a chosen separator, a task
 * queue that hands values to an executor, and a serial monitor that packs frames between a head
 * and a tail.
 */
using System.Collections.Generic;
using System.Text;
using DALLANO.SerialComm;
using Dratarex.Utils;
using UIA.Utils;
using Xunit;

namespace LedshowYQ.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void HexStringAndByteConversionsRoundTrip()
        {
            // "A1B2C" has five digits, so by default a 0 is padded in front ("0A1B2C"); with false
            // the 0 goes at the end ("A1B2C0").
            byte[] data = HexStringUtils.ToBytes("A1B2C");
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C }, data);
            Assert.Equal(new byte[] { 0xA1, 0xB2, 0xC0 }, HexStringUtils.ToBytes("A1B2C", false));
            Assert.Equal("0A,1B,2C", data.ToHexString());
            Assert.Equal(data, HexStringUtils.ToBytes(data.ToHexString(), ','));
            // By default the first byte is the lowest, so 0A 1B 2C reads as 0x2C1B0A; with false
            // the first byte is the highest.
            Assert.Equal(0x2C1B0A, data.ToInt());
            Assert.Equal(0x0A1B2C, data.ToInt(false));
            // Two bytes widened to three are filled out with 0x20.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x20 }, Encoding.ASCII.GetBytes("AB").SubBytes(3));
        }

        [Fact]
        public void UiaHexUsesTheSeparatorItIsGiven()
        {
            Assert.Equal("41-42", "AB".Hex());
            Assert.Equal("41 42", "AB".Hex(' '));
        }

        class Recorder : ITaskExecutor<int>
        {
            public readonly List<int> Seen = new List<int>();
            /// <summary>
            /// The lock is there because the factory may call Accept from more than one thread; 3
            /// is the only value refused.
            /// </summary>
            public bool Accept(int value) { lock (Seen) Seen.Add(value); return value != 3; }
        }

        [Fact]
        public void TaskFactoryRunsEveryTaskOfItsQueue()
        {
            var executor = new Recorder();
            var first = new TaskBox<int> { Executor = executor };
            first.Values.Add(1); first.Values.Add(2);
            var second = new TaskBox<int> { Executor = executor };
            second.Values.Add(3); second.Values.Add(4);
            var factory = new UIA.Utils.TaskFactory();
            factory.Tasks.Add(first);
            factory.Tasks.Add(second);
            factory.Tasks.CompleteAdding();
            factory.Execute();
            // Sorting keeps the check independent of the order the values were run in.
            executor.Seen.Sort();
            Assert.Equal(new[] { 1, 2, 3, 4 }, executor.Seen);
            Assert.True(first.Execute());
            // The box holding the refused 3 reports false.
            Assert.False(second.Execute());
        }

        [Fact]
        public void MessageMonitorPacksAFrameAndReportsAMalformedOne()
        {
            var monitor = new MessageMonitor(new byte[] { 0xAA, 0x55 }, new byte[] { 0x0D, 0x0A });
            var packed = new List<byte[]>();
            var errors = new List<messageMonitorEventArgs.CodeType>();
            monitor.MessagePacked += (m, a) => packed.Add(a.Result);
            monitor.ErrorReceived += (m, a) => errors.Add(a.ReturnCode);
            // noise, a frame whose head breaks off, then a good frame
            foreach (byte b in new byte[] { 0x01, 0xAA, 0x11, 0xAA, 0x55, 0x07, 0x08, 0x0D, 0x0A })
                monitor.Put(b);
            // 01 is skipped as noise; AA followed by 11 breaks the head and raises the single
            // HEAD_MISSING; AA 55 through 0D 0A packs one frame.
            Assert.Equal(messageMonitorEventArgs.CodeType.HEAD_MISSING, Assert.Single(errors));
            Assert.Single(packed);
            // The packed frame keeps its head and tail bytes.
            Assert.Equal(new byte[] { 0xAA, 0x55, 0x07, 0x08, 0x0D, 0x0A }, packed[0]);
        }
    }
}
