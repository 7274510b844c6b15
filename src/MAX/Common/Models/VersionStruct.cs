namespace MAX.Common.Models
{
    /// <summary>
    /// Application version, shown as Major.Minor.Build.Revision.
    /// </summary>
    public readonly record struct VersionStruct(int Major, int Minor, int Build, int Revision)
    {
        public override string ToString() => $"{Major}.{Minor}.{Build}.{Revision}";
    }
}
