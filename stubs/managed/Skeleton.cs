namespace Jalmetro.ApplicationServices { public static class Sas {} public enum LicenseState { Deactivated, Trial, Trial_Expired } }
namespace LogicNP.CryptoLicensing { public class CryptoLicense {} public enum LicenseStorageMode { File } }
namespace Microsoft.SDK.Samples.VistaBridge.Library { public class TaskDialog {} }
