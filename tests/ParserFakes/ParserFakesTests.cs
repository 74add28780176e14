/*
 * Checks the Microsoft Fakes types generated for Parser. A stub of ParserExeption answers Message
 * through its delegate, and once that is cleared and CallBase is set, through the real member. A
 * shim on Idd's Cluster getter is recorded in ShimRuntime only while a ShimsContext is open.
 */
using System;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using Parser;
using Parser.Fakes;
using Xunit;

namespace Tests.ParserFakes
{
    // One class: the shims context is process-wide, so these run one after another.
    public class ParserFakesTests
    {
        [Fact]
        public void StubAnswersThroughItsDelegateAndFallsBackToTheParserWithCallBase()
        {
            var stub = new StubParserExeption("Неверный формат файла");
            stub.MessageGet = () => "из заглушки";
            Assert.Equal("из заглушки", stub.Message);

            stub.MessageGet = null;
            stub.CallBase = true;
            Assert.Equal("Неверный формат файла", stub.Message);
        }

        [Fact]
        public void ShimSetInsideAContextIsRecordedForTheParserMember()
        {
            var idd = new Idd();
            // Shims apply only inside this context, and disposing it removes them.
            using (ShimsContext.Create())
            {
                new ShimIdd(idd).ClusterGet = () => 7;
                var shim = (FakesDelegates.Func<Idd, ushort>)ShimRuntime.GetShim(typeof(Idd), idd, "get_Cluster");
                Assert.Equal(7, shim(idd));
            }
        }
    }
}
