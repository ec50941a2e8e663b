namespace BrasaTra.Core.Configuration;

/// <summary>
/// Service config carried by `TestTunnelConnectionRequest`.
/// </summary>
public sealed record ServiceConfig;

/// <summary>
/// Optional relay config carried by `TestTunnelConnectionRequest`.
/// </summary>
public sealed record RelayConfig;

/// <summary>
/// Gateway config carried by `ApplyLocalGatewayConfigRequest`.
/// </summary>
public sealed record LocalGatewayConfig;
