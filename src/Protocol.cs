using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BrasaTra.Ipc;

/// <summary>
/// Response for `GetPolicyList`.
/// </summary>
public sealed record GetPolicyListResponse(
    [property: JsonPropertyName("ListType")] string ListType,
    [property: JsonPropertyName("Entries")] IReadOnlyList<string> Entries,
    [property: JsonPropertyName("Count")] int Count,
    [property: JsonPropertyName("Revision")] long Revision,
    [property: JsonPropertyName("UpdatedAtUtc")] DateTimeOffset UpdatedAtUtc);

/// <summary>
/// Request for `BeginPolicyUpdate`.
/// </summary>
public sealed record BeginPolicyUpdateRequest(
    [property: JsonPropertyName("ListType")] string ListType,
    [property: JsonPropertyName("Mode")] string Mode,
    [property: JsonPropertyName("RelayId")] string? RelayId = null);

/// <summary>
/// Response for `BeginPolicyUpdate`.
/// </summary>
public sealed record BeginPolicyUpdateResponse(
    [property: JsonPropertyName("SessionId")] string SessionId,
    [property: JsonPropertyName("ListType")] string ListType,
    [property: JsonPropertyName("Mode")] string Mode,
    [property: JsonPropertyName("RelayId")] string? RelayId = null);

/// <summary>
/// Request for `AppendPolicyEntries`.
/// </summary>
public sealed record AppendPolicyEntriesRequest(
    [property: JsonPropertyName("SessionId")] string SessionId,
    [property: JsonPropertyName("Entries")] IReadOnlyList<string> Entries);

/// <summary>
/// Request for `CommitPolicyUpdate`.
/// </summary>
public sealed record CommitPolicyUpdateRequest(
    [property: JsonPropertyName("SessionId")] string SessionId);

/// <summary>
/// Request for `CancelPolicyUpdate`.
/// </summary>
public sealed record CancelPolicyUpdateRequest(
    [property: JsonPropertyName("SessionId")] string SessionId);

/// <summary>
/// Response for `CommitPolicyUpdate`.
/// </summary>
public sealed record CommitPolicyUpdateResponse(
    [property: JsonPropertyName("ListType")] string ListType,
    [property: JsonPropertyName("Mode")] string Mode,
    [property: JsonPropertyName("AppliedCount")] int AppliedCount,
    [property: JsonPropertyName("DuplicateDroppedCount")] int DuplicateDroppedCount,
    [property: JsonPropertyName("InvalidCount")] int InvalidCount,
    [property: JsonPropertyName("Count")] int Count,
    [property: JsonPropertyName("Revision")] long Revision,
    [property: JsonPropertyName("UpdatedAtUtc")] DateTimeOffset UpdatedAtUtc);
