/*
 * Covers the Discovery Instance's derived display values. DisplayName falls back from AppName to
 * SerialNumber. ShortAppId shortens long ids. DisplayStatus ranks a remote connection above an
 * address conflict, and a conflict above the message status. HasError counts a conflict for any
 * instance but a bad status only for a local one.
 */
using GoPxLDiscovery.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The display and error rules of the instances the Discovery list shows.
    /// </summary>
    public class DiscoveryInstanceTests
    {
        [Fact]
        public void DisplayName_IsTheAppNameOrElseTheSerialNumber()
        {
            var instance = new Instance { SerialNumber = "123456" };
            Assert.Equal("123456", instance.DisplayName);

            instance.AppName = "Line 1";
            Assert.Equal("Line 1", instance.DisplayName);
        }

        /// <summary>
        /// Ids of 13 or more characters keep their first six and last six around "...":
        /// "0123456789abc" gives "012345...789abc". A 12-character id is returned whole, and a null
        /// id gives "".
        /// </summary>
        [Theory]
        [InlineData("0474f542-73d0-446d-adc7-4c936c4fc0bc", "0474f5...4fc0bc")]
        [InlineData("0123456789abc", "012345...789abc")]
        [InlineData("0123456789ab", "0123456789ab")]
        [InlineData(null, "")]
        public void ShortAppId_ShortensIdsOf13CharactersAndMore(string appId, string expected)
        {
            Assert.Equal(expected, new Instance { AppId = appId }.ShortAppId);
        }

        [Fact]
        public void DisplayStatus_PutsRemoteBeforeConflictBeforeStatus()
        {
            // A default Instance reads "OK", so its default MsgStatus does not count as an error.
            Assert.Equal("OK", new Instance().DisplayStatus);
            Assert.Equal("Error 0 (Error): no job", new Instance { MsgStatus = 0, ErrorDescription = "no job" }.DisplayStatus);
            Assert.Equal("Error -992 (Incomplete)", new Instance { MsgStatus = -992 }.DisplayStatus);
            Assert.StartsWith("Error: This IP address", new Instance { AddressConflict = true, MsgStatus = 0 }.DisplayStatus);
            Assert.Equal("Device is remotely connected.", new Instance { IsRemote = true, AddressConflict = true }.DisplayStatus);
        }

        [Fact]
        public void HasError_ForAConflictOrABadStatusOfALocalInstance()
        {
            Assert.False(new Instance().HasError());
            Assert.True(new Instance { MsgStatus = 0 }.HasError());
            Assert.False(new Instance { MsgStatus = 0, IsRemote = true }.HasError());
            // A conflict is an error even for a remote instance, whose bad status alone is not.
            Assert.True(new Instance { AddressConflict = true, IsRemote = true }.HasError());
        }
    }
}
