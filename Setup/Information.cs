namespace Setup
{
    /// <summary>Messages of the wizard's port check.</summary>
    internal static class Information
    {
        public const string port_IsRequired = "Enter the port number of the service.";
        // {0}: the port entered, {1}: the first free port from it.
        public const string invalid_port = "Port {0} is already in use. Port {1} is free.";
    }
}
