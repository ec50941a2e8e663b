/*
 * Immutable, value-equal records that carry requests and responses over IPC, wrapping core
 * configuration and status types. Each is a sealed positional record with init-only properties, so
 * a message is built in one constructor call.
 */
using System.Diagnostics.CodeAnalysis;
using BrasaTra.Core.Configuration;
using BrasaTra.Core.Status;

namespace BrasaTra.Ipc;

[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record AppStatusResponse(AppStatus Status);

/// <summary>
/// Only the first four values are required; the others default to an "unknown" source, null reason,
/// hint and window start, and zero transfer counts, so a simple valid or invalid result can omit
/// all transfer details.
/// </summary>
[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record VerifyLicenseResponse(
    bool IsValid,
    DateTimeOffset? ExpiresAtUtc,
    bool FromCache,
    string? Error,
    string Source = "unknown",
    string? Reason = null,
    bool TransferRequired = false,
    int TransferLimitPerRollingYear = 0,
    int TransfersUsedInWindow = 0,
    int TransfersRemainingInWindow = 0,
    DateTimeOffset? TransferWindowStartAt = null,
    string? ActiveDeviceIdHint = null
);

[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record SetLicenseKeyRequest(string LicenseKey);

/// <summary>
/// Capabilities is typed as IReadOnlyList, so holders of this record cannot add or remove entries
/// through it.
/// </summary>
[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record CapabilitiesResponse(
    string ServiceVersion,
    IReadOnlyList<string> Capabilities
);

/// <summary>
/// Relay defaults to null, so a test request can be built from the service configuration alone.
/// </summary>
[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record TestTunnelConnectionRequest(ServiceConfig Config, RelayConfig? Relay = null);

/// <summary>
/// RelayId defaults to null when the caller does not name a relay.
/// </summary>
[SuppressMessage(
    "Design",
    "CA1002:Do not expose generic lists",
    Justification = "Transport DTO uses simple list semantics for discoverability."
)]
public sealed record ApplyLocalGatewayConfigRequest(
    LocalGatewayConfig Config,
    string? RelayId = null
);
