/*
 * Exposes the current project's settings as static properties for basic, OPC UA, runtime display
 * and extended options, all backed by CurrentProjectSetting. Each getter reads one stored value
 * and falls back to a fixed default (false, true, "", "None", 0 or 4840) when no project settings
 * are loaded. Setters that go through CurrentProjectSetting write only when the new value differs
 * from the stored one and then call saveProjectSettings, so each real change is persisted at once.
 * The two auxiliary scaling properties differ: they keep their values in static fields and never
 * trigger a save.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.RuntimeConfiguration;

namespace ConfigSuite.ProjectSettings;

public abstract partial class ProjectSettingsHandler
{
    #region IHMI BASIC SETTINGS

    public static bool IsCustomModResolution
    {
        // Reads false when no project settings are loaded, so callers never need their own null
        // check.
        get => CurrentProjectSetting?.IsCustomModResolution() ?? false;
        set
        {
            // The null check makes a write a silent no-op when no project is loaded, and the
            // equality check stops unchanged values from causing a save.
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.IsCustomModResolution())
            {
                // Writing before saving matters, because saveProjectSettings persists whatever
                // CurrentProjectSetting holds at that moment.
                CurrentProjectSetting.set_IsCustomModResolution(value);
                saveProjectSettings();
            }
        }
    }

    #endregion

    #region OPC UA

    public static bool UseOPCUA
    {
        // Defaults to false when no project settings are loaded.
        get => CurrentProjectSetting?.OpcUaClient() ?? false;
        set
        {
            if (value != CurrentProjectSetting.OpcUaClient())
            {
                CurrentProjectSetting.set_OpcUaClient(value);
                saveProjectSettings();
            }
        }
    }

    public static bool OpcUaAnonymous
    {
        // Unlike the other OPC UA flags, anonymous access defaults to true when no project
        // settings are loaded.
        get => CurrentProjectSetting?.OPCClient_Anonymous() ?? true;
        set
        {
            if (value != CurrentProjectSetting.OPCClient_Anonymous())
            {
                CurrentProjectSetting.set_OPCClient_Anonymous(value);
                saveProjectSettings();
            }
        }
    }

    public static bool OpcUaUsernamePassword
    {
        // Defaults to false, matching the other OPC UA flags apart from the anonymous one.
        get => CurrentProjectSetting?.OPCClient_Password() ?? false;
        set
        {
            if (value != CurrentProjectSetting.OPCClient_Password())
            {
                CurrentProjectSetting.set_OPCClient_Password(value);
                saveProjectSettings();
            }
        }
    }

    public static int OpcUaServerPort
    {
        // With no settings, the null-lifted comparison null > 0 is false, so 4840 is returned; a
        // stored 0 or a negative port also yields 4840, while a stored 48010 is returned
        // unchanged.
        get => CurrentProjectSetting?.OpcUaClientPort() > 0 ? CurrentProjectSetting.OpcUaClientPort() : 4840;
        set
        {
            if (value != CurrentProjectSetting.OpcUaClientPort())
            {
                CurrentProjectSetting.set_OpcUaClientPort(value);
                saveProjectSettings();
            }
        }
    }

    public static string OpcUaSecurityModes
    {
        // Yields "None" when either the settings or the stored mode is null.
        get => CurrentProjectSetting == null || CurrentProjectSetting.OPCClient_SecurityMode() == null
            ? "None"
            : CurrentProjectSetting.OPCClient_SecurityMode();
        set
        {
            if (value != CurrentProjectSetting.OPCClient_SecurityMode())
            {
                CurrentProjectSetting.set_OPCClient_SecurityMode(value);
                saveProjectSettings();
            }
        }
    }

    public static string OpcUaSecurityPolicies
    {
        // Yields an empty string when either the settings or the stored policy is null.
        get => CurrentProjectSetting == null || CurrentProjectSetting.OPCClient_SecurityPolicy() == null
            ? ""
            : CurrentProjectSetting.OPCClient_SecurityPolicy();
        set
        {
            if (value != CurrentProjectSetting.OPCClient_SecurityPolicy())
            {
                CurrentProjectSetting.set_OPCClient_SecurityPolicy(value);
                saveProjectSettings();
            }
        }
    }

    public static bool AutomaticOPCServerInit
    {
        get { return false; }
        set
        {
            // The setter compares against the stored flag, not against this property's getter, so
            // a write is saved whenever it differs from what the project holds.
            if (value != CurrentProjectSetting.OPCServer_Automatic())
            {
                CurrentProjectSetting.set_OPCServer_Automatic(value);
                saveProjectSettings();
            }
        }
    }
    #endregion

    #region IHMI RUNTIME SETTINGS

    public static List<int> IntRGBList
    {
        get
        {
            // Builds the colour list from the project, or from a new empty list when none is
            // loaded.
            List<int> colors = CurrentProjectSetting?.Project_Colors_RGB() ?? new();
            // Pads the list to at least 16 entries with 16777215; for example, 10 stored colours
            // get 6 appended entries, and a list already longer than 16 is left as is.
            while (colors.Count < 16)
                colors.Add(16777215);
            return colors;
        }
        set
        {
            // For List<int>, != compares references, not contents, and the right side runs the
            // getter above.
            if (CurrentProjectSetting != null && value != IntRGBList)
            {
                CurrentProjectSetting.set_Project_Colors_RGB(value);
                saveProjectSettings();
            }
        }
    }

    public static string DefaultWebFolder
    {
        get => CurrentProjectSetting != null ? CurrentProjectSetting.Filedatabrowser_Project_Path() : "";
        set
        {
            // The ?. call keeps the comparison from throwing when no project is loaded, and the
            // second condition then skips the write.
            if (value != CurrentProjectSetting?.Filedatabrowser_Project_Path() &&
                CurrentProjectSetting != null)
            {
                CurrentProjectSetting.set_Filedatabrowser_Project_Path(value);
                saveProjectSettings();
            }
        }
    }

    public static string RuntimeSplashImage
    {
        get => CurrentProjectSetting != null ? CurrentProjectSetting.RuntimeSplashImageFile() : "";
        set
        {
            if (value != CurrentProjectSetting.RuntimeSplashImageFile())
            {
                CurrentProjectSetting.set_RuntimeSplashImageFile(value);
                saveProjectSettings();
            }
        }
    }

    public static string RuntimeSplashColor
    {
        get => CurrentProjectSetting != null ? CurrentProjectSetting.RuntimeSplashImageColor() : "";
        set
        {
            if (value != CurrentProjectSetting.RuntimeSplashImageColor())
            {
                CurrentProjectSetting.set_RuntimeSplashImageColor(value);
                saveProjectSettings();
            }
        }
    }

    public static bool ShowTooltip
    {
        // ShowTooltip is a plain property on the settings object rather than a getter and setter
        // method pair.
        get => CurrentProjectSetting?.ShowTooltip ?? false;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.ShowTooltip)
            {
                CurrentProjectSetting.ShowTooltip = value;
                saveProjectSettings();
            }
        }
    }

    public static bool UsingScalingModifier
    {
        get => CurrentProjectSetting?.UsingScaling() ?? false;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.UsingScaling())
            {
                CurrentProjectSetting.set_UsingScaling(value);
                saveProjectSettings();
            }
        }
    }

    public static double AuxScalingModifierHeight
    {
        // Returns 0 only when running as a viewer that the runtime opened; otherwise it returns
        // the static field.
        get => Program.IsViewer && Program.ViewerOpenedByRuntime ? 0 : FwykSAtUhm;
        // Stores straight into the static field, with no save and no project-settings dependency.
        set => FwykSAtUhm = value;
    }

    public static double AuxScalingModifierWidth
    {
        // Follows the same viewer rule as AuxScalingModifierHeight, using its own field.
        get => Program.IsViewer && Program.ViewerOpenedByRuntime ? 0 : KAXk69QVUt;
        set => KAXk69QVUt = value;
    }

    public static double ScalingModifierHeight
    {
        // Returns 0 when no project is loaded.
        get => CurrentProjectSetting is not null ? CurrentProjectSetting.ScalingY() : 0;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.ScalingY())
            {
                CurrentProjectSetting.set_ScalingY(value);
                saveProjectSettings();
            }
        }
    }

    public static double ScalingModifierWidth
    {
        get => CurrentProjectSetting?.ScalingX() ?? 0;
        set
        {
            // Returns early when there is no project or nothing changed, so a save happens only on
            // a real change.
            if (CurrentProjectSetting == null ||
                value == CurrentProjectSetting.ScalingX())
                    return;

            CurrentProjectSetting.set_ScalingX(value);
            saveProjectSettings();
        }
    }

    public static bool KeepAspectRatio
    {
        get => CurrentProjectSetting?.ProjectKeepAspectRatio() ?? false;
        set
        {
            // Uses the same early-return guard as ScalingModifierWidth.
            if (CurrentProjectSetting == null ||
                value == CurrentProjectSetting.ProjectKeepAspectRatio())
                    return;

            CurrentProjectSetting.set_ProjectKeepAspectRatio(value);
            saveProjectSettings();
        }
    }
    #endregion

    #region IHMI EXT. SETTING SETTINGS

    public static bool AuditEnabled
    {
        // Auditing reads as disabled when no project is loaded.
        get => CurrentProjectSetting?.AuditLogEnabled() ?? false;
        set
        {
            if (value != CurrentProjectSetting.AuditLogEnabled())
            {
                CurrentProjectSetting.set_AuditLogEnabled(value);
                saveProjectSettings();
            }
        }
    }

    public static string AuditDatabase
    {
        // Returns the stored connection string, or an empty string when no project is loaded.
        get => CurrentProjectSetting != null ? CurrentProjectSetting.AuditLogConnectionString() : "";
        set
        {
            if (value != CurrentProjectSetting.AuditLogConnectionString())
            {
                CurrentProjectSetting.set_AuditLogConnectionString(value);
                saveProjectSettings();
            }
        }
    }

    public static bool HasEngineeringAccess
    {
        // Engineering access reads as false when no project is loaded.
        get => CurrentProjectSetting?.EditEngineeringAccess() ?? false;
        set
        {
            if (value != CurrentProjectSetting.EditEngineeringAccess())
            {
                CurrentProjectSetting.set_EditEngineeringAccess(value);
                saveProjectSettings();
            }
        }
    }

    #endregion
}
