// Stands in for the commercial licence library LogicNP.CryptoLicensing and its licence server: refuses every licence.
using System;
using System.IO;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStorageMode { File }

    public enum LicenseStatus { OK, Invalid, Revoked }

    public class CryptoLicense
    {
        string Path;

        public string LicenseServiceURL;
        public string LicenseCode;

        public CryptoLicense(LicenseStorageMode mode, string path, string validationKey)
        {
            Path = path;
        }

        public LicenseStatus Status
        {
            // This stub reports every licence as Invalid, whatever Load read; the real library
            // validates the licence code.
            get { return LicenseStatus.Invalid; }
        }

        public bool Load()
        {
            if (!File.Exists(Path)) return false;
            LicenseCode = File.ReadAllText(Path);
            return true;
        }

        public void Save()
        {
            File.WriteAllText(Path, LicenseCode);
        }

        public Exception GetStatusException(LicenseStatus status)
        {
            return null;
        }

        public void Deactivate()
        {
            throw new InvalidOperationException("No licence server.");
        }

        public void DeactivateLocally()
        {
            if (File.Exists(Path)) File.Delete(Path);
        }

        public void DeleteDeactivationRecord()
        {
        }
    }
}
