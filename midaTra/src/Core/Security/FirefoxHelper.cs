/*
 * Adds or removes one fixed certificate override entry in the cert_override.txt file of each
 * Firefox profile under the current user's roaming application data folder. Install appends the
 * entry, wrapped in line breaks, to every profile file that lacks it, and creates the file where
 * none exists. Uninstall drops each line containing the entry, and deletes the file when only
 * blank lines would remain. Both methods return true if at least one profile changed, and share
 * FirefoxCertificateIsRegistered for the containment test.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace midaTra.Core.Security
{
    public class FirefoxHelper
    {
        private string _firefoxProfilesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mozilla\\Firefox\\Profiles\\");
        private string _firefoxCertificateFile = "cert_override.txt";
        /// <summary>
        /// One tab-separated override line, matched as a substring. Its exact text, including the
        /// trailing space, must be identical for install, lookup and uninstall.
        /// </summary>
        private string _firefoxCertificate = "localhost:3030\tOID.2.16.840.1.101.3.4.2.1\t7F:3C:2D:0D:C7:7D:2B:F9:37:42:34:44:50:D2:4E:2E:A3:FE:05:82:25:B8:13:DB:6B:7B:D3:FB:61:FE:80:D7\tU\tAAAAAAAAAAAAAAAQAAAAFgEYiZ+4SMUVmws/3GGBkIkwFDESMBAGA1UEAwwJbG9jYWxob3N0 ";

        public bool InstallCertificateToFirefox()
        {
            bool result = false;

            if (Directory.Exists(_firefoxProfilesPath))
            {
                string[] directories = Directory.GetDirectories(_firefoxProfilesPath);
                foreach (string directory in directories)
                {
                    // The search name has no wildcards, so a single result means the profile
                    // already has the file. Otherwise the else branch creates it by appending.
                    string[] filePaths = Directory.GetFiles(directory, _firefoxCertificateFile, SearchOption.TopDirectoryOnly);
                    if (filePaths != null && filePaths.Length == 1)
                    {
                        if (!FirefoxCertificateIsRegistered(filePaths[0]))
                        {
                            // The format "{0}{1}{0}" puts a newline before and after the entry.
                            // For example, a file that does not end in a newline still gets the
                            // entry on its own line.
                            File.AppendAllText(filePaths[0], string.Format("{0}{1}{0}", Environment.NewLine, _firefoxCertificate));
                            result = true;
                        }
                    }
                    else
                    {
                        File.AppendAllText(Path.Combine(directory, _firefoxCertificateFile), string.Format("{0}{1}{0}", Environment.NewLine, _firefoxCertificate));
                        result = true;
                    }
                }
            }

            return result;
        }

        public bool UninstallCertificateFromFirefox()
        {
            bool result = false;

            if (Directory.Exists(_firefoxProfilesPath))
            {
                string[] directories = Directory.GetDirectories(_firefoxProfilesPath);
                foreach (string directory in directories)
                {
                    string[] filePaths = Directory.GetFiles(directory, _firefoxCertificateFile, SearchOption.TopDirectoryOnly);
                    // Profiles without the file, or whose file lacks the entry, are skipped and do
                    // not set result.
                    if (filePaths != null && filePaths.Length == 1 && FirefoxCertificateIsRegistered(filePaths[0]))
                    {
                        bool isEmptyFile = true;
                        string[] lines = File.ReadAllLines(filePaths[0]);
                        var linesToWrite = new List<string>();

                        foreach (string line in lines)
                        {
                            if (!line.Contains(_firefoxCertificate))
                            {
                                // Any kept non-empty line means the file is rewritten. A file
                                // holding only a blank line, the entry and another blank line, as
                                // Install writes it, is deleted instead.
                                if (!string.IsNullOrEmpty(line) && line != Environment.NewLine)
                                    isEmptyFile = false;
                                linesToWrite.Add(line);
                            }
                        }

                        if (!isEmptyFile)
                        {
                            File.WriteAllLines(filePaths[0], linesToWrite.ToArray());
                        }
                        else
                        {
                            File.Delete(filePaths[0]);
                        }

                        result = true;
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// A missing file counts as not registered. Otherwise this returns true at the first line
        /// that contains the whole entry.
        /// </summary>
        private bool FirefoxCertificateIsRegistered(string filePath)
        {
            bool result = false;

            if (File.Exists(filePath))
            {
                string[] lines = File.ReadAllLines(filePath);
                foreach (string line in lines)
                {
                    if (line.Contains(_firefoxCertificate))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
