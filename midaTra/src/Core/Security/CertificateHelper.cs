using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace midaTra.Core.Security
{
    public class CertificateHelper
    {
        /// <summary>
        /// Manifest resource name, so it must match the embedded file's namespace-qualified name
        /// exactly.
        /// </summary>
        private string _certificateResourceName = "midaTra.Core.Security.midaTraCertificate.pfx";
        /// <summary>
        /// Stored Base64-encoded; GetCertificate decodes it to UTF-8 text before use.
        /// </summary>
        private string _certificatePassword = "YjMxZGQxODRjNzkyMWYxZDE1OGUxMGRm";

        /// <summary>
        /// Installs certificates in users trusted root
        /// </summary>
        public bool InstallCertificatesToTrustedRoot()
        {
            bool result = false;

            var certificate = GetCertificate();

            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            try
            {
                // Open the store in ReadWrite mode.
                store.Open(OpenFlags.ReadWrite);

                // If the store does not contain the certificate, the add it.
                if (!store.Certificates.Contains(certificate))
                {
                    // Add will pop up the UI prompt asking to install the certificate as trusted root
                    store.Add(certificate);
                    result = true;
                }
            }
            finally
            {
                // Close the store.
                store.Close();
            }

            return result;
        }

        /// <summary>
        /// Uninstall certificate from user trusted root
        /// </summary>
        public bool UninstallCertificatesFromTrustedRoot()
        {
            bool result = false;

            var certificate = GetCertificate();

            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            try
            {
                // Open the store in ReadWrite mode.
                store.Open(OpenFlags.ReadWrite);

                // If the store contains the certificate, remove it.
                if (store.Certificates.Contains(certificate))
                {
                    store.Remove(certificate);
                    result = true;
                }
            }
            finally
            {
                // Close the store.
                store.Close();
            }

            return result;
        }

        /// <summary>
        /// Get midaTra certificate
        /// </summary>
        /// <returns>Certificate</returns>
        public X509Certificate2 GetCertificate()
        {
            Stream certificateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_certificateResourceName);
            if (certificateStream == null)
                throw new Exception("Certificate not found");

            // A single Read is assumed to fill the buffer; the resource stream must report its
            // Length.
            byte[] certificateData = new byte[certificateStream.Length];
            certificateStream.Read(certificateData, 0, certificateData.Length);

            var password = Encoding.UTF8.GetString(Convert.FromBase64String(_certificatePassword));

            // UserKeySet keeps the private key in the current user's store, matching the
            // CurrentUser root store used above.
            return new X509Certificate2(certificateData, password, X509KeyStorageFlags.UserKeySet);
        }
    }
}
