/*
 * Log levels numbered 0 to 2, ErrorsOnly lowest and Full highest.
 */
namespace Photon.Pun
{
    public enum PunLogLevel { ErrorsOnly = 0, Informational = 1, Full = 2 }
}
