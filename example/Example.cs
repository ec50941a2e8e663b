#:project ../src/Ipc.csproj
#:property PublishAot=false

using System.Text.Json;
using BrasaTra.Core.Configuration;
using BrasaTra.Ipc;

// Plays the caller's part: builds a few messages, sends each through JSON and reads it back.
Show(new SetLicenseKeyRequest("KEY-FROM-USER"));
Show(new TestTunnelConnectionRequest(new ServiceConfig()));
Show(JsonSerializer.Deserialize<VerifyLicenseResponse>(
    """{"IsValid":true,"ExpiresAtUtc":"2027-01-01T00:00:00+00:00","FromCache":false,"Error":null}""")!);
Show(new BeginPolicyUpdateRequest("block", "replace"));
Show(new CommitPolicyUpdateResponse("block", "replace", 2, 0, 0, 2, 1, DateTimeOffset.UtcNow));

static void Show<T>(T message)
{
    var json = JsonSerializer.Serialize(message);
    Console.WriteLine($"sent: {json}");
    Console.WriteLine($"read: {JsonSerializer.Deserialize<T>(json)}");
}
