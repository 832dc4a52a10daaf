/*
 * Defines a callback signature taking no arguments and returning nothing.
 */
namespace ADAuditReports
{
    public delegate void LoginClick();
}
