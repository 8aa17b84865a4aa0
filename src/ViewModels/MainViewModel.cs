/*
 * Drives a settings switcher with seven categories. Each category offers a list of options and
 * remembers which option was last applied. Choosing an option installs it by extracting embedded
 * resources into files under the application's folder. Selection setters and the Changed
 * properties compare the current choice with the saved keys, and that comparison also enables or
 * disables the Apply command. Apply installs each changed category and then persists the saved
 * keys. A separate command copies an edit file into a folder the user chooses. Every outcome is
 * reported through a timed status message.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using FL27Switcher.Models;
using FL27Switcher.Services;
using Microsoft.Win32;

namespace FL27Switcher.ViewModels
{
    /// <summary>
    /// Minimal ICommand that forwards to delegates. CanExecuteChanged fires only when
    /// RaiseCanExecuteChanged is called, so the owner must call it whenever the predicate's inputs
    /// change.
    /// </summary>
    public class RelayCommand : System.Windows.Input.ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool>? _canExecute;

        public RelayCommand(Action<object> execute, Func<object, bool>? canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// With no predicate the command is always enabled.
        /// </summary>
        public bool CanExecute(object? p) => _canExecute?.Invoke(p) ?? true;
        /// <summary>
        /// The parameter is passed on with the null check suppressed, so handlers may receive null.
        /// </summary>
        public void Execute(object? p) => _execute(p!);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        public event EventHandler? CanExecuteChanged;
    }

    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Prefix of the embedded resource manifest names; every option's ResourceName and the edit
        /// resource start with it.
        /// </summary>
        private const string Ns = "FL27Switcher.Resources";

        /// <summary>
        /// Base directory of the running app. Installs and the executable check resolve against it,
        /// so the app has to sit in the game folder.
        /// </summary>
        private static readonly string Root = AppContext.BaseDirectory;
        private static readonly Brush SuccessBrush = Frozen(0x4C, 0xAF, 0x50);
        private static readonly Brush ErrorBrush = Frozen(0xE0, 0x4B, 0x4B);

        /// <summary>
        /// Builds a solid brush and freezes it, making it immutable so the static instances can be
        /// shared by every view model.
        /// </summary>
        private static Brush Frozen(byte r, byte g, byte b)
        {
            var c = new SolidColorBrush(Color.FromRgb(r, g, b));
            c.Freeze();
            return c;
        }

        private readonly IStateService _state;
        private readonly IResourceService _resources;

        private SwitchOption? _selectedTheme;
        private SwitchOption? _selectedRender;
        private SwitchOption? _selectedGameplay;
        private SwitchOption? _selectedController;

        private SwitchOption? _selectedClassic;
        private SwitchOption? _selectedLockdown;
        private SwitchOption? _selectedReplay;

        /// <summary>
        /// Key of the option last applied in each category, loaded from and saved through the state
        /// service. An empty string matches the Keep entry of every list.
        /// </summary>
        private string _savedThemeKey = string.Empty;
        private string _savedRenderKey = string.Empty;
        private string _savedGameplayKey = string.Empty;
        private string _savedControllerKey = string.Empty;
        private string _savedClassicKey = string.Empty;
        private string _savedLockdownKey = string.Empty;
        private string _savedReplayKey = string.Empty;

        private string _statusText = string.Empty;
        private bool _statusVisible;
        private Brush _statusBrush = SuccessBrush;
        /// <summary>
        /// Timer that hides the status message; it is replaced on each ShowStatus call.
        /// </summary>
        private DispatcherTimer? _statusTimer;

        public MainViewModel(IStateService state, IResourceService resources)
        {
            _state = state;
            _resources = resources;

            // The option lists must exist before LoadState, which looks up the saved keys in them.
            ThemeOptions = BuildThemeOptions();
            RenderOptions = BuildRenderOptions();
            GameplayOptions = BuildGameplayOptions();
            ControllerOptions = BuildControllerOptions();
            ClassicOptions = BuildClassicOptions();
            LockdownOptions = BuildLockdownOptions();
            ReplayOptions = BuildReplayOptions();

            ApplyCommand = new RelayCommand(ExecuteApply, CanExecuteApply);
            CloseCommand = new RelayCommand(_ => Application.Current.Shutdown());
            ExtractEditCommand = new RelayCommand(ExecuteExtractEdit);

            LoadState();
        }

        public ObservableCollection<SwitchOption> ThemeOptions { get; }
        public ObservableCollection<SwitchOption> RenderOptions { get; }
        public ObservableCollection<SwitchOption> GameplayOptions { get; }
        public ObservableCollection<SwitchOption> ControllerOptions { get; }

        public SwitchOption? SelectedTheme
        {
            get => _selectedTheme;
            set
            {
                // Skips redundant sets so the full notification batch in RaiseSelectionChanged
                // isn't raised when nothing changed.
                if (_selectedTheme == value) return;
                _selectedTheme = value;
                RaiseSelectionChanged();
            }
        }

        public SwitchOption? SelectedRender
        {
            get => _selectedRender;
            set
            {
                if (_selectedRender == value) return;
                _selectedRender = value;
                RaiseSelectionChanged();
            }
        }

        public SwitchOption? SelectedGameplay
        {
            get => _selectedGameplay;
            set
            {
                if (_selectedGameplay == value) return;
                _selectedGameplay = value;
                RaiseSelectionChanged();
            }
        }

        public SwitchOption? SelectedController
        {
            get => _selectedController;
            set
            {
                if (_selectedController == value) return;
                _selectedController = value;
                RaiseSelectionChanged();
            }
        }

        public ObservableCollection<SwitchOption> ClassicOptions { get; }
        public ObservableCollection<SwitchOption> LockdownOptions { get; }
        public ObservableCollection<SwitchOption> ReplayOptions { get; }
        public SwitchOption? SelectedClassic
        {
            get => _selectedClassic;
            set { if (_selectedClassic == value) return; _selectedClassic = value; RaiseSelectionChanged(); }
        }

        public SwitchOption? SelectedLockdown
        {
            get => _selectedLockdown;
            set { if (_selectedLockdown == value) return; _selectedLockdown = value; RaiseSelectionChanged(); }
        }

        public SwitchOption? SelectedReplay
        {
            get => _selectedReplay;
            set { if (_selectedReplay == value) return; _selectedReplay = value; RaiseSelectionChanged(); }
        }

        /// <summary>
        /// A category counts as changed only when a non-Keep option is selected and its key differs
        /// from the saved one. Example: with "on" saved, selecting Off gives true, while selecting
        /// On or Keep current gives false.
        /// </summary>
        public bool ClassicChanged => _selectedClassic is { IsKeep: false } && _selectedClassic.Key != _savedClassicKey;
        public bool LockdownChanged => _selectedLockdown is { IsKeep: false } && _selectedLockdown.Key != _savedLockdownKey;
        public bool ReplayChanged => _selectedReplay is { IsKeep: false } && _selectedReplay.Key != _savedReplayKey;

        public bool ThemeChanged => _selectedTheme is { IsKeep: false } && _selectedTheme.Key != _savedThemeKey;
        public bool RenderChanged => _selectedRender is { IsKeep: false } && _selectedRender.Key != _savedRenderKey;
        public bool GameplayChanged => _selectedGameplay is { IsKeep: false } && _selectedGameplay.Key != _savedGameplayKey;
        public bool ControllerChanged => _selectedController is { IsKeep: false } && _selectedController.Key != _savedControllerKey;
        /// <summary>
        /// HasChanges is the only input to CanExecuteApply.
        /// </summary>
        public bool HasChanges => ThemeChanged || RenderChanged || GameplayChanged || ControllerChanged || ClassicChanged || LockdownChanged || ReplayChanged;

        public string StatusText { get => _statusText; private set { _statusText = value; OnPropertyChanged(); } }
        public bool StatusVisible { get => _statusVisible; private set { _statusVisible = value; OnPropertyChanged(); } }
        public Brush StatusBrush { get => _statusBrush; private set { _statusBrush = value; OnPropertyChanged(); } }

        public System.Windows.Input.ICommand ApplyCommand { get; }
        public System.Windows.Input.ICommand CloseCommand { get; }
        public System.Windows.Input.ICommand ExtractEditCommand { get; }

        /// <summary>
        /// Raises every selection and change property at once, because changing any one selection
        /// can alter HasChanges. It then refreshes the Apply command's enabled state.
        /// </summary>
        private void RaiseSelectionChanged()
        {
            OnPropertyChanged(nameof(SelectedTheme));
            OnPropertyChanged(nameof(SelectedRender));
            OnPropertyChanged(nameof(SelectedGameplay));
            OnPropertyChanged(nameof(SelectedController));
            OnPropertyChanged(nameof(ThemeChanged));
            OnPropertyChanged(nameof(RenderChanged));
            OnPropertyChanged(nameof(GameplayChanged));
            OnPropertyChanged(nameof(ControllerChanged));
            OnPropertyChanged(nameof(SelectedClassic));
            OnPropertyChanged(nameof(SelectedLockdown));
            OnPropertyChanged(nameof(SelectedReplay));
            OnPropertyChanged(nameof(ClassicChanged));
            OnPropertyChanged(nameof(LockdownChanged));
            OnPropertyChanged(nameof(ReplayChanged));
            OnPropertyChanged(nameof(HasChanges));
            ((RelayCommand)ApplyCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Restores the last applied key for each category and selects the matching option. When
        /// nothing matches, the Keep entry is used, so First relies on each list containing one.
        /// Fields are set directly and notified once at the end.
        /// </summary>
        private void LoadState()
        {
            var state = _state.Load();
            _savedThemeKey = state.Theme;
            _savedRenderKey = state.RenderLighting;
            _savedGameplayKey = state.GameplayVersion;
            _savedControllerKey = state.Controller;
            _savedClassicKey = state.ClassicTeams;
            _savedLockdownKey = state.Lockdown;
            _savedReplayKey = state.Replay;

            // Example: a saved theme of "blue" selects Blue, while an unknown or empty key falls
            // back to Keep current.
            _selectedTheme = ThemeOptions.FirstOrDefault(o => o.Key == _savedThemeKey)
                             ?? ThemeOptions.First(o => o.IsKeep);
            _selectedRender = RenderOptions.FirstOrDefault(o => o.Key == _savedRenderKey)
                              ?? RenderOptions.First(o => o.IsKeep);
            _selectedGameplay = GameplayOptions.FirstOrDefault(o => o.Key == _savedGameplayKey)
                                ?? GameplayOptions.First(o => o.IsKeep);
            _selectedController = ControllerOptions.FirstOrDefault(o => o.Key == _savedControllerKey)
                                  ?? ControllerOptions.First(o => o.IsKeep);

            _selectedClassic = ClassicOptions.FirstOrDefault(o => o.Key == _savedClassicKey)
                   ?? ClassicOptions.First(o => o.IsKeep);
            _selectedLockdown = LockdownOptions.FirstOrDefault(o => o.Key == _savedLockdownKey)
                    ?? LockdownOptions.First(o => o.IsKeep);
            _selectedReplay = ReplayOptions.FirstOrDefault(o => o.Key == _savedReplayKey)
                  ?? ReplayOptions.First(o => o.IsKeep);

            RaiseSelectionChanged();
        }

        /// <summary>
        /// Empty when the Documents folder can't be resolved, which ExecuteExtractEdit checks
        /// through its Length.
        /// </summary>
        private static string DocumentsFolder =>
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>
        /// Fixed save location under Documents, built from SaveYear. It serves as the dialog's
        /// starting folder and decides which success message is shown.
        /// </summary>
        private static string DefaultSaveFolder => Path.Combine(
            DocumentsFolder,
            "SPGAME",
            "Football Life",
            SaveYear,
            "save");

        private const string EditFileName = "EDIT00000000";
        /// <summary>
        /// Manifest name of the embedded edit file, under the same resource prefix as the options.
        /// </summary>
        private const string EditResource = Ns + "." + EditFileName;
        private const string SaveYear = "2027";

        private bool CanExecuteApply(object? _) => HasChanges;

        /// <summary>
        /// Both guards return before anything is written. Exceptions are caught, so every exit path
        /// ends by refreshing the change flags.
        /// </summary>
        private void ExecuteApply(object? _)
        {
            try
            {
                // Install paths are relative to Root, so without the game executable beside the
                // app nothing is written.
                if (!File.Exists(Path.Combine(Root, "FL_2027.exe")))
                {
                    ShowStatus("Put the Switcher in the FL27 game folder", isError: true);
                    return;
                }
                // Installing while the game runs is refused.
                if (IsGameRunning())
                {
                    ShowStatus("Close FL27 before applying", isError: true);
                    return;
                }

                // Each saved key is updated right after its own install succeeds, so if a later
                // install throws, the earlier ones still count as applied. Categories are
                // installed in this fixed order.
                if (ThemeChanged && _selectedTheme != null) { Install(_selectedTheme); _savedThemeKey = _selectedTheme.Key; }
                if (RenderChanged && _selectedRender != null) { Install(_selectedRender); _savedRenderKey = _selectedRender.Key; }
                if (GameplayChanged && _selectedGameplay != null) { Install(_selectedGameplay); _savedGameplayKey = _selectedGameplay.Key; }
                if (ControllerChanged && _selectedController != null) { Install(_selectedController); _savedControllerKey = _selectedController.Key; }
                if (ClassicChanged && _selectedClassic != null) { Install(_selectedClassic); _savedClassicKey = _selectedClassic.Key; }
                if (LockdownChanged && _selectedLockdown != null) { Install(_selectedLockdown); _savedLockdownKey = _selectedLockdown.Key; }
                if (ReplayChanged && _selectedReplay != null) { Install(_selectedReplay); _savedReplayKey = _selectedReplay.Key; }

                SaveState();
                ShowStatus("Applied successfully");
            }
            catch (Exception ex)
            {
                // Persists whatever was installed before the failure. A failure to save here is
                // ignored so that the original error is the one shown.
                try { SaveState(); } catch { }
                ShowStatus($"Error: {ex.Message}", isError: true);
            }
            finally
            {
                // The saved keys may have changed, so the Changed flags and Apply's enabled state
                // are re-announced; the selection properties themselves are unchanged.
                OnPropertyChanged(nameof(ThemeChanged));
                OnPropertyChanged(nameof(RenderChanged));
                OnPropertyChanged(nameof(GameplayChanged));
                OnPropertyChanged(nameof(ControllerChanged));
                OnPropertyChanged(nameof(ClassicChanged));
                OnPropertyChanged(nameof(LockdownChanged));
                OnPropertyChanged(nameof(ReplayChanged));
                OnPropertyChanged(nameof(HasChanges));
                ((RelayCommand)ApplyCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Stores saved keys, not selections, so a Keep selection never overwrites a stored key.
        /// </summary>
        private void SaveState() => _state.Save(new SwitcherState
        {
            Theme = _savedThemeKey,
            RenderLighting = _savedRenderKey,
            GameplayVersion = _savedGameplayKey,
            Controller = _savedControllerKey,
            ClassicTeams = _savedClassicKey,
            Lockdown = _savedLockdownKey,
            Replay = _savedReplayKey
        });

        /// <summary>
        /// Extracts the primary resource, plus the secondary one for options that have it. Paths
        /// resolve under Root, and a throw from either extraction propagates to ExecuteApply.
        /// </summary>
        private void Install(SwitchOption opt)
        {
            _resources.Extract(opt.ResourceName, Path.Combine(Root, opt.OutputPath));
            if (opt.HasSecondary)
                _resources.Extract(opt.SecondaryResourceName, Path.Combine(Root, opt.SecondaryOutputPath));
        }

        /// <summary>
        /// Unlike Apply, this doesn't require the game executable beside the app; it only needs the
        /// game closed.
        /// </summary>
        private void ExecuteExtractEdit(object? _)
        {
            if (IsGameRunning())
            {
                ShowStatus("Close FL27 before extracting the edit file", isError: true);
                return;
            }

            var owner = Application.Current.MainWindow;
            var documents = DocumentsFolder;
            var defaultSaveFolder = DefaultSaveFolder;

            // Create the default save folder if Documents exists but the save folder does not yet.
            if (documents.Length > 0)
            {
                try
                {
                    // A failure here is ignored; the Directory.Exists check below then falls back
                    // to Documents as the starting folder.
                    Directory.CreateDirectory(defaultSaveFolder);
                }
                catch
                {
                    // ignore — dialog may still fall back below
                }
            }

            var dialog = new OpenFolderDialog
            {
                Title = "Choose where to extract the edit file — default is the FL27 save folder",
                Multiselect = false
            };

            // Starting folder is the default save folder if it exists, otherwise Documents,
            // otherwise the dialog's own default.
            if (Directory.Exists(defaultSaveFolder))
                dialog.InitialDirectory = defaultSaveFolder;
            else if (documents.Length > 0)
                dialog.InitialDirectory = documents;

            // ShowDialog returns a nullable bool, and anything but true means the user cancelled.
            if (dialog.ShowDialog(owner) != true)
                return;

            var targetDir = dialog.FolderName;
            var targetPath = Path.Combine(targetDir, EditFileName);

            try
            {
                // An existing file is replaced only after the user answers Yes; No is the default
                // button.
                if (File.Exists(targetPath))
                {
                    var confirm = MessageBox.Show(
                        owner,
                        $"An edit file already exists in:\n{targetDir}\n\nIt will be backed up and replaced with the FL27 edit file.\nContinue?",
                        "FL27 Switcher",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning,
                        MessageBoxResult.No);

                    if (confirm != MessageBoxResult.Yes)
                        return;

                    // A timestamp in yyyyMMdd_HHmmss form keeps backups distinct. Because
                    // overwrite is false, a second backup in the same second throws, the
                    // extraction is skipped, and the general catch reports the error.
                    var backup = Path.Combine(targetDir, $"{EditFileName}_{DateTime.Now:yyyyMMdd_HHmmss}.bak");
                    File.Copy(targetPath, backup, overwrite: false);
                }

                // Writes the embedded edit file to targetPath through the resource service.
                _resources.Extract(EditResource, targetPath);

                // Compares full paths without trailing separators and ignoring case, so a folder
                // differing from the default only by case or a trailing slash counts as the
                // default. Only the message depends on this.
                var isDefault = string.Equals(
                    Path.TrimEndingDirectorySeparator(Path.GetFullPath(targetDir)),
                    Path.TrimEndingDirectorySeparator(Path.GetFullPath(defaultSaveFolder)),
                    StringComparison.OrdinalIgnoreCase);

                ShowStatus(isDefault
                    ? "Edit file extracted to the save folder"
                    : "Edit file extracted (not the default folder)");
            }
            catch (UnauthorizedAccessException)
            {
                // Access-denied errors get a specific message instead of the raw exception text.
                ShowStatus("Windows blocked writing to that folder", isError: true);
            }
            catch (Exception ex)
            {
                ShowStatus($"Error: {ex.Message}", isError: true);
            }
        }

        /// <summary>
        /// Matches by process name without the .exe extension; any running instance counts.
        /// </summary>
        private static bool IsGameRunning() => Process.GetProcessesByName("FL_2027").Length > 0;

        /// <summary>
        /// Shows a message in the error or success brush and hides it after 5 seconds for errors or
        /// 2.5 seconds for success.
        /// </summary>
        private void ShowStatus(string message, bool isError = false)
        {
            StatusText = message;
            StatusBrush = isError ? ErrorBrush : SuccessBrush;
            StatusVisible = true;
            // Stopping the previous timer keeps its pending tick from hiding the new message
            // early.
            _statusTimer?.Stop();
            _statusTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(isError ? 5000 : 2500) };
            _statusTimer.Tick += (_, _) =>
            {
                // Reads the field at tick time, which holds this timer because older ones were
                // stopped.
                _statusTimer?.Stop();
                StatusVisible = false;
            };
            _statusTimer.Start();
        }

        /// <summary>
        /// Each color option writes two files: a cpk under download and a Lua script whose resource
        /// name uses the upper-cased color. Example: c "red" gives SMK_Addtheme_red.cpk and
        /// SPcolor_RED.lua.
        /// </summary>
        private static ObservableCollection<SwitchOption> BuildThemeOptions()
        {
            static SwitchOption Color(string name, string key, string c) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SMK_Addtheme_{c}.cpk",
                OutputPath = "download/SMK_Addtheme.cpk",
                SecondaryResourceName = $"{Ns}.SPcolor_{c.ToUpperInvariant()}.lua",
                SecondaryOutputPath = "SiderAddons/modules/switcher/SPcolor.lua"
            };

            // Every builder puts a Keep entry with an empty key first, and LoadState depends on
            // it.
            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Color("Red", "red", "red"),
                Color("Blue", "blue", "blue"),
                Color("Cyan", "cyan", "cyan"),
                Color("Green", "green", "green"),
                Color("Orange", "orange", "orange"),
                Color("Violet", "violet", "violet"),
                Color("Yellow", "yellow", "yellow"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildRenderOptions()
        {
            // The resource name is built from the display name, not the key, so "Dynamic" maps to
            // SMK_AddLUT_Dynamic.cpk. All options in this and the other categories share one
            // output path, so applying an option replaces the previous one.
            static SwitchOption Lut(string name, string key) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SMK_AddLUT_{name}.cpk",
                OutputPath = "download/SMK_AddLUT.cpk"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Lut("Dynamic", "dynamic"),
                Lut("Natural", "natural"),
                Lut("Warm", "warm"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildGameplayOptions()
        {
            // Gameplay keys contain a space, such as "GP FL27", and must match the stored state
            // exactly.
            static SwitchOption Gp(string name, string key, string file) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.{file}",
                OutputPath = "data/dt18_all.cpk"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Gp("FL27", "GP FL27", "dt18_GP_FL27.cpk"),
                Gp("FL26", "GP FL26", "dt18_GP_FL26.cpk"),
                Gp("FL25", "GP FL25", "dt18_GP_FL25.cpk"),
                Gp("FL24", "GP FL24", "dt18_GP_FL24.cpk"),
                Gp("FL23", "GP FL23", "dt18_GP_FL23.cpk"),
                Gp("PES21", "GP PES21", "dt18_GP_PES21.cpk"),
                Gp("PES20", "GP PES20", "dt18_GP_PES20.cpk"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildControllerOptions()
        {
            // Here the key, not the display name, selects the resource: "ps5" gives
            // SMK_Addcontrol_ps5.cpk.
            static SwitchOption Ctrl(string name, string key) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SMK_Addcontrol_{key}.cpk",
                OutputPath = "download/SMK_Addcontrol.cpk"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Ctrl("PS5", "ps5"),
                Ctrl("PS4", "ps4"),
                Ctrl("PS3", "ps3"),
                Ctrl("Xbox", "xbox"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildClassicOptions()
        {
            // The key and the resource variant differ: key "af" installs SPclassics_4B.lua.
            static SwitchOption Cl(string name, string key, string variant) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SPclassics_{variant}.lua",
                OutputPath = "SiderAddons/modules/switcher/SPclassics.lua"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Cl("Off (not in career)", "off", "stock"),
                Cl("In Africa (career)", "af", "4B"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildLockdownOptions()
        {
            // The file suffix is upper case while the key is lower case: "on" installs
            // SMK_Addlockdown_ON.cpk.
            static SwitchOption Lk(string name, string key, string file) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SMK_Addlockdown_{file}.cpk",
                OutputPath = "download/SMK_Addlockdown.cpk"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Lk("On", "on", "ON"),
                Lk("Off", "off", "OFF"),
            };
        }

        private static ObservableCollection<SwitchOption> BuildReplayOptions()
        {
            // Follows the same pattern as lockdown, written to the replay file.
            static SwitchOption Rp(string name, string key, string file) => new()
            {
                DisplayName = name,
                Key = key,
                ResourceName = $"{Ns}.SMK_Addreplay_{file}.cpk",
                OutputPath = "download/SMK_Addreplay.cpk"
            };

            return new ObservableCollection<SwitchOption>
            {
                new() { DisplayName = "Keep current", Key = "", IsKeep = true },
                Rp("On", "on", "ON"),
                Rp("Off", "off", "OFF"),
            };
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// CallerMemberName lets the status property setters omit the property name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string? name = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
