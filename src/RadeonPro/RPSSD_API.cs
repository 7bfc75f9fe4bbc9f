namespace RadeonPro
{
  /// <summary>
  /// Graphics API of a device override entry; names are matched ignoring case.
  /// </summary>
  public enum RPSSD_API
  {
    Unknown,
    D3D9,
    D3D10,
    D3D11,
    D3D12,
    OpenGL,
    Vulkan
  }
}
