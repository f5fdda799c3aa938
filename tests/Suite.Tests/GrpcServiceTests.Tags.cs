using System.Reflection;
using ConfigSuite.ProjectSettings;
using Kernel.Security;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // A viewer (ViewerTagManager over Kernel's tags client) asks for the tag's value property: the client subscribes
        // it and reads the changed-tags stream under the viewer's id. A change made in the runtime then reaches the
        // viewer's property through that stream.
        [Fact]
        public Task Tags_CheckTagsChangedStream_DeliversChangeOfSubscribedTag() => WithServer(async () =>
        {
            int valueIndex = TagManager.GetITag("Level").Value.Index;
            Assert.True(ViewerTagManager.Init());
            try
            {
                ITagProperty level = ViewerTagManager.GetTagProperty("Level", valueIndex, true);
                Assert.NotNull(level);

                // The server queues changes for a viewer from its stream's first pass on (changes made before are not
                // queued): the runtime changes the value until the viewer has one, then once more.
                for (int i = 1; i < 100 && Convert.ToDouble(level.Value) == 0; i++)
                {
                    TagManager.ChangeTagProperty("Main/Level.Value", (double)i);
                    await Task.Delay(100);
                }
                TagManager.ChangeTagProperty("Main/Level.Value", 99.0);
                await WaitFor(() => Convert.ToDouble(level.Value) == 99);
                Assert.Equal(99.0, Convert.ToDouble(level.Value));
            }
            finally
            {
                ViewerTagManager.StopRemote();
                // The viewer's start registered the security handler on the settings (SecurityHandler.init): the viewer
                // process ends here, so the handler goes with it.
                ProjectSettingsHandler.UnregisterProjectSettingsStarted((ProjectSettingsStartedHandler)Delegate.CreateDelegate(
                    typeof(ProjectSettingsStartedHandler), typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static)));
            }
        });

        // Managers by name, the tags of one manager (the client reads the chunked name array) and the tags of a group
        // made through the service.
        [Fact]
        public Task Tags_BrowseManagersTagsAndGroups() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.Contains("Main", tags.RetrieveAllManagersNames());

            Assert.Equal(new[] { "Level" }, tags.RetrieveTagsNameByManager("Main", false));
            Assert.Empty(tags.RetrieveTagsNameByManager("NoSuch", false));

            Assert.True(tags.CreateTagsGroup("Pumps"));
            Assert.True(tags.AddTagsToGroup("Pumps", new List<string> { "Level" }));
            Assert.Equal(new[] { "Level" }, tags.GetTagsFromGroup("Pumps", true));
            return Task.CompletedTask;
        }));

        // A multi-tag viewer over a data source with no rows (no tag of that name): the client's paging ends
        // and answers with no rows.
        [Fact]
        public Task Tags_GetMTVRowConfiguration_OfSourceWithoutRows_ReturnsNoRows() => WithServer(() => WithTagsClient(tags =>
        {
            var rows = Task.Run(() => tags.GetMTVRowConfiguration("NoSuchSource", new[] { "Value" }));
            Assert.True(rows.Wait(TimeSpan.FromSeconds(30)), "the paging does not end");
            Assert.Empty(rows.Result);
            return Task.CompletedTask;
        }));

        // A client that writes tag values without a viewer id (the field left empty) gets the service's answer.
        [Fact]
        public Task Tags_SetTags_WithoutViewerId_IsAnswered() => WithServer(() =>
        {
            var client = new GrpcProto.Protos.Tags.TagsClient(Kernel.Helpers.GrpcCertificateHelper.CreateGrpcChannel());
            Assert.NotNull(client.SetTags(new GrpcProto.Protos.SetTagsRequest { Items = { new GrpcProto.Protos.ChangedItemProto { Key = "LEVEL", Value = "5" } } }));

            // Kernel's client reads such an item (as the service sends for a null one) and keeps it.
            var items = Kernel.Helpers.ProtobufConverter.CovertToChangedItems(new[] { new GrpcProto.Protos.ChangedItemProto { Key = "LEVEL", Value = "5" } });
            Assert.Equal("LEVEL", items[0].Key);
            return Task.CompletedTask;
        });
    }
}
