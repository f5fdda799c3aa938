/*
 * Two xUnit tests of the generated gRPC Tags contract. The first builds a
 * CheckTagsChangedStreamReply with one nested state entry holding one changed item, turns it into
 * bytes and parses it back with the generated parser. The second hosts TestTags on Kestrel,
 * reaches it through Tags.TagsClient and checks a unary call and a server stream. The app must be
 * started before the channel is built, because only then does app.Urls hold the bound port, and it
 * is stopped in finally.
 */
using System.Net;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Suite.Tests;

public class GrpcTagsTests
{
    // The changed-tags stream carries StateInfoWithTypeServerProto with nested items; the viewer
    // parses them back with the generated parser, so nothing of a nested item may be lost on the way.
    [Fact]
    public void CheckTagsChangedStreamReply_RoundTripsThroughParser()
    {
        var reply = new CheckTagsChangedStreamReply { TagName = "TANK1" };
        // A negative EventHashCode (below) checks that a signed value survives encoding and
        // decoding.
        var info = new StateInfoWithTypeServerProto { NeedsReload = true, Action = 2, ViewerId = Guid.NewGuid().ToString() };
        info.TagsData.Add(new ChangedItemWithTypeServerProto
        {
            Key = "TANK1.LEVEL", Value = "12.5", PropertyIndex = 7, Type = 3, EventHashCode = -42, IsDynamicTagSize = true,
        });
        reply.Info.Add(info);

        var parsed = CheckTagsChangedStreamReply.Parser.ParseFrom(reply.ToByteArray());

        // Equal uses the generated Equals, which compares every field including the repeated
        // nested lists; the asserts after it name single fields so that a failure shows which one
        // was lost.
        Assert.Equal(reply, parsed);
        // Each Assert.Single fails on zero or several entries and returns the only one, so this
        // needs exactly one state entry holding exactly one item.
        var item = Assert.Single(Assert.Single(parsed.Info).TagsData);
        Assert.Equal("TANK1.LEVEL", item.Key);
        Assert.Equal(-42, item.EventHashCode);
        Assert.True(item.IsDynamicTagSize);
    }

    private sealed class TestTags : Tags.TagsBase
    {
        /// <summary>
        /// Only the name "TANK1" yields "TagNumeric"; any other name gets an empty string.
        /// </summary>
        public override Task<GetTagTypeReply> GetTagType(GetTagTypeRequest request, ServerCallContext context)
            => Task.FromResult(new GetTagTypeReply { TagType = request.TagName == "TANK1" ? "TagNumeric" : "" });

        public override async Task CheckTagsChangedStream(CheckTagsChangedStreamRequest request,
            IServerStreamWriter<CheckTagsChangedStreamReply> responseStream, ServerCallContext context)
        {
            // Each write is awaited before the next one; the stream ends when this method returns,
            // so request Id "v1" gives exactly "v1:A" then "v1:B".
            foreach (var name in new[] { "A", "B" })
                await responseStream.WriteAsync(new CheckTagsChangedStreamReply { TagName = request.Id + ":" + name });
        }
    }

    // The runtime hosts Tags.TagsBase subclasses over HTTP/2 and the Kernel calls them through
    // Tags.TagsClient: a unary call and a server stream must both travel the "/services.Tags/..." paths.
    [Fact]
    public async Task TagsClient_CallsInProcessTagsService()
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        // Port 0 lets the OS pick a free loopback port. The endpoint is HTTP/2 only because the
        // plain-text gRPC channel speaks HTTP/2 directly and cannot negotiate it.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, o => o.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        await using var app = builder.Build();
        app.MapGrpcService<TestTags>();
        await app.StartAsync();
        try
        {
            // The first URL holds the port actually bound after StartAsync, not 0.
            using var channel = GrpcChannel.ForAddress(app.Urls.First());
            var client = new Tags.TagsClient(channel);

            var type = await client.GetTagTypeAsync(new GetTagTypeRequest { TagName = "TANK1" });
            Assert.Equal("TagNumeric", type.TagType);

            using var call = client.CheckTagsChangedStream(new CheckTagsChangedStreamRequest { Id = "v1" });
            var names = new List<string>();
            // ReadAllAsync finishes when the server method returns.
            await foreach (var r in call.ResponseStream.ReadAllAsync())
                names.Add(r.TagName);
            Assert.Equal(new[] { "v1:A", "v1:B" }, names);
        }
        finally
        {
            // Stopping in finally frees the listener even when an assert above fails.
            await app.StopAsync();
        }
    }
}
