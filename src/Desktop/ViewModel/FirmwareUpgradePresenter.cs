using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using dPanel.ProtoRPC;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.ViewModel
{
    /// <summary>
    /// The firmware box of the Commands tab: the user picks a firmware package, sees its version,
    /// and sends it to the logger.
    /// </summary>
    public class FirmwareUpgradePresenter
    {
        private readonly LoggerComs _connection;
        private readonly UserInteraction _userInteraction;
        private readonly FileNameProvider _fileNameProvider;
        private RDFirmware _package;

        public FirmwareUpgradePresenter(LoggerComs connection, UserInteraction userInteraction, FileNameProvider fileNameProvider)
        {
            _connection = connection;
            _userInteraction = userInteraction;
            _fileNameProvider = fileNameProvider;
            FirmwareFileName = string.Empty;
            FirmwarePackageVersion = string.Empty;
        }

        // Mono's bindings to a plain object follow the <Property>Changed events, not PropertyChanged.
        public event EventHandler FirmwareFileNameChanged;
        public event EventHandler FirmwarePackageVersionChanged;
        public event EventHandler CanUpgradeChanged;

        public string FirmwareFileName { get; private set; }

        public string FirmwarePackageVersion { get; private set; }

        public bool CanUpgrade { get; private set; }

        /// <summary>Asks for a package file and shows it, or why it is not one; a cancelled choice changes nothing.</summary>
        public void LoadFirmwarePackage()
        {
            var path = _fileNameProvider.GetFileToOpen("Firmware packages|*.fwp|All Files|*.*");
            if (path == null) return;

            RDFirmware package;
            try
            {
                package = ReadPackage(path);
            }
            catch (Exception e)
            {
                // The file could not be read at all (gone, no permission).
                Show(null, string.Empty);
                _userInteraction.ReportMessage(e.Message);
                return;
            }
            if (package == null)
            {
                Show(null, string.Empty);
                _userInteraction.ReportMessage(Path.GetFileName(path) + " is not a firmware package (it must begin with a line \"SA380 FIRMWARE <master>-<slave>\").");
                return;
            }
            Show(package, Path.GetFileName(path));
        }

        /// <summary>Sends the loaded package to the logger, once the user agrees.</summary>
        public void UpgradeFirmware()
        {
            if (_package == null) return;
            if (!_userInteraction.AreYouSure("Upgrade the logger's firmware to version " + _package.version + "?")) return;
            try
            {
                _connection.Command(RDEnv.RDRPC.FWUPGRADE, _package);
            }
            catch (Exception e)
            {
                _userInteraction.ReportMessage(e.Message);
                return;
            }
            _userInteraction.ReportMessage("Firmware upgraded to " + _package.version + ".");
        }

        /// <summary>
        /// A firmware package (*.fwp) is one ASCII line "SA380 FIRMWARE &lt;master&gt;-&lt;slave&gt;"
        /// ending in '\n', e.g. "SA380 FIRMWARE 217-106", followed by the firmware image's bytes
        /// (at least one). Returns its version ("217-106") and image, or null when the file is not one.
        /// </summary>
        private static RDFirmware ReadPackage(string path)
        {
            var bytes = File.ReadAllBytes(path);
            var end = Array.IndexOf(bytes, (byte)'\n', 0, Math.Min(bytes.Length, 64));
            if (end < 0 || end == bytes.Length - 1) return null;
            var header = Regex.Match(Encoding.ASCII.GetString(bytes, 0, end).TrimEnd('\r'), @"^SA380 FIRMWARE (\d+-\d+)$");
            if (!header.Success) return null;
            var image = new byte[bytes.Length - end - 1];
            Array.Copy(bytes, end + 1, image, 0, image.Length);
            return new RDFirmware { version = header.Groups[1].Value, image = image };
        }

        private void Show(RDFirmware package, string fileName)
        {
            _package = package;
            FirmwareFileName = fileName;
            FirmwarePackageVersion = package == null ? string.Empty : "Package version " + package.version;
            CanUpgrade = package != null;
            OnPropertyChanged(FirmwareFileNameChanged);
            OnPropertyChanged(FirmwarePackageVersionChanged);
            OnPropertyChanged(CanUpgradeChanged);
        }

        private void OnPropertyChanged(EventHandler changed)
        {
            if (changed != null) changed(this, EventArgs.Empty);
        }
    }
}
