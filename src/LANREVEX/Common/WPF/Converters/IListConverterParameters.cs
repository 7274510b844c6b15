namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// Parameter words that IListToBoolConverter understands.
  /// </summary>
  public static class IListConverterParameters {
    public const string Only1 = "Only1";
    public const string MoreThan1 = "MoreThan1";
  }
}
