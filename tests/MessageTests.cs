/*
 * Checks that each IPC message record survives a JSON write and read through System.Text.Json with
 * its values intact. Most tests go through RoundTrip, which writes with optional options and reads
 * back with default options, then compare the records by equality. Two tests instead read
 * hand-written JSON to show which values are filled in when fields are absent. Records holding
 * lists are compared in two steps, because the read-back list is a new instance.
 */
using System.Text.Json;
using BrasaTra.Core.Configuration;
using BrasaTra.Core.Status;

namespace BrasaTra.Ipc.Tests;

/// <summary>
/// Each message sent through System.Text.Json, as the IPC carries it, and read back.
/// </summary>
public sealed class MessageTests
{
    /// <summary>
    /// Web defaults write camelCase names and read case-insensitively; they are used only on the
    /// writing side, so the default reader exposes any name they would rename.
    /// </summary>
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Writes with the given options and reads with the case-sensitive defaults, so a name that the
    /// options changed would not bind.
    /// </summary>
    private static T RoundTrip<T>(T message, JsonSerializerOptions? options = null) =>
        JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(message, options))!;

    [Fact]
    public void AppStatusResponse_ReadsBackTheStatus()
    {
        var message = new AppStatusResponse(new AppStatus());

        Assert.Equal(message, RoundTrip(message));
    }

    [Fact]
    public void VerifyLicenseResponse_WithOnlyTheFirstFourValues_ReadsBackTheDefaults()
    {
        const string json =
            """{"IsValid":false,"ExpiresAtUtc":null,"FromCache":true,"Error":"expired"}""";

        var message = JsonSerializer.Deserialize<VerifyLicenseResponse>(json);

        // The four-value constructor sets the same defaults, so this equality holds only if the
        // absent fields read back as those defaults, which the next lines spell out.
        Assert.Equal(new VerifyLicenseResponse(false, null, true, "expired"), message);
        Assert.Equal("unknown", message!.Source);
        Assert.Null(message.Reason);
        Assert.False(message.TransferRequired);
        Assert.Equal(0, message.TransfersRemainingInWindow);
    }

    [Fact]
    public void SetLicenseKeyRequest_ReadsBackTheKey()
    {
        var message = new SetLicenseKeyRequest("KEY-FROM-USER");

        Assert.Equal(message, RoundTrip(message));
    }

    [Fact]
    public void CapabilitiesResponse_ReadsBackVersionAndList()
    {
        var message = new CapabilitiesResponse("1.2.3", ["tunnel", "policy"]);
        var back = RoundTrip(message);

        Assert.Equal(message.Capabilities, back.Capabilities);
        // The read-back list is a separate object, so its contents are checked first, and the
        // original list is swapped in with `with` before comparing the rest of the record.
        Assert.Equal(message, back with { Capabilities = message.Capabilities });
    }

    [Fact]
    public void TestTunnelConnectionRequest_WithOnlyTheServiceConfig_ReadsBackNoRelay()
    {
        var back = RoundTrip(new TestTunnelConnectionRequest(new ServiceConfig()));

        Assert.Equal(new ServiceConfig(), back.Config);
        Assert.Null(back.Relay);
    }

    [Fact]
    public void ApplyLocalGatewayConfigRequest_ReadsBackTheRelayIdOrNull()
    {
        var message = new ApplyLocalGatewayConfigRequest(new LocalGatewayConfig(), "relay-1");

        Assert.Equal(message, RoundTrip(message));
        // JSON carrying only Config must still deserialize, leaving RelayId null.
        Assert.Null(JsonSerializer.Deserialize<ApplyLocalGatewayConfigRequest>("""{"Config":{}}""")!.RelayId);
    }

    [Fact]
    public void GetPolicyListResponse_ReadsBackTheList()
    {
        var message = new GetPolicyListResponse("block", ["a.example"], 1, 7, DateTimeOffset.UnixEpoch);
        var back = RoundTrip(message);

        Assert.Equal(message.Entries, back.Entries);
        Assert.Equal(message, back with { Entries = message.Entries });
    }

    [Fact]
    public void PolicyUpdate_KeepsItsPinnedNamesUnderWebDefaults()
    {
        object[] messages =
        [
            new BeginPolicyUpdateRequest("block", "replace", "relay-1"),
            new BeginPolicyUpdateResponse("s1", "block", "replace"),
            new CommitPolicyUpdateRequest("s1"),
            new CommitPolicyUpdateResponse("block", "replace", 2, 1, 0, 2, 8, DateTimeOffset.UnixEpoch),
            new CancelPolicyUpdateRequest("s1"),
        ];

        foreach (var message in messages)
        {
            // The array is typed object, so the runtime type is passed to pick the concrete record
            // on both write and read; the read uses the default case-sensitive options.
            var json = JsonSerializer.Serialize(message, message.GetType(), Web);
            Assert.Equal(message, JsonSerializer.Deserialize(json, message.GetType()));
        }

        var append = new AppendPolicyEntriesRequest("s1", ["a.example", "b.example"]);
        var back = RoundTrip(append, Web);
        Assert.Equal(append.Entries, back.Entries);
        Assert.Equal(append, back with { Entries = append.Entries });
    }
}
