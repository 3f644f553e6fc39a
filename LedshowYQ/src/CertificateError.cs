namespace LedshowYQ
{
    /// <summary>
    /// Result of signing with the communication certificate.
    /// </summary>
    public enum CertificateError
    {
        ERR_SUCCESS = 0
    }
}
