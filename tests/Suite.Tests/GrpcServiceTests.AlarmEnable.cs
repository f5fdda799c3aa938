using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // Level, loaded from its file, holds its enumeration and watchdog alarms disabled: enabling them through the tags
        // service (the calls the web API's SVAlarms makes too) gives enabled alarms with the enumeration's name and the time.
        [Fact]
        public Task Tags_EnableEnumerationAndWatchDog_OnALoadedTag_EnableThem() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.True(tags.EnableEnumeration("Level", "PumpStates"));
            tags.EnableWatchDog("Level", 30);

            var level = (ITagNumeric)TagManager.GetITag("Level");
            Assert.True(level.IsEnumerationAlarmEnabled);
            Assert.Equal("PumpStates", level.EnumerationAlarm.NameString);
            Assert.True(level.IsWatchDogAlarmEnabled);
            Assert.Equal(30, level.WatchDogAlarm.Time.ValueInt);
            return Task.CompletedTask;
        }));
    }
}
