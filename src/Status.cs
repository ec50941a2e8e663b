namespace BrasaTra.Core.Status;

/// <summary>
/// App status carried by `AppStatusResponse`.
/// </summary>
public sealed record AppStatus;
