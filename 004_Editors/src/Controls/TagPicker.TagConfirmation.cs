/*
 * Checks whether a typed or pasted tag string is acceptable to the TagPicker, returning true or
 * false and leaving the reason in errorMessage. The text is split into a bare name (tagValue) and
 * a prefixed form (compoundTag). It then passes a screen-tag membership check, a syntax check and
 * parsing by several tag enumerators. The type found in screenTags chooses between
 * structured-member lookup and error-code mapping through ApplyTagError. The validateScreenTag
 * field is set along the way and decides whether a final ScreenTagEnumerator pass runs.
 */
using ConfigSuite.Internationalization;
using Kernel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Kernel.Tag;
using System.Linq;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl
    {
        // Verify if the tag can be accepted by this control
        private bool ConfirmTagValidation(string tagValue)
        {
            // Validation is skipped, and any text passes, while the control is not loaded and no
            // paste is in progress, unless ValidateBeforeLoaded is set.
            if (!this.ValidateBeforeLoaded && !WPFHelpers.MockHelper.Mock.GetElementIsLoaded(this) && !this.IsPasting)
                return true;

            // Null or empty text counts as valid; this return also keeps the Substring(0, 1) below
            // from throwing on an empty string.
            if (string.IsNullOrEmpty(tagValue))
                return true;

            string compoundTag;
            bool isScreenTag = false;
            // A leading '@' or a '#' anywhere marks a prefixed tag, and the first character is
            // dropped from tagValue: "#Pump.Speed" gives tagValue "Pump.Speed" while compoundTag
            // keeps "#Pump.Speed".
            if (tagValue.Substring(0, 1) == '@'.ToString() || tagValue.IndexOf('#') != -1)
            {
                compoundTag = tagValue;
                tagValue = tagValue.Substring(1);

                // Screen tags must exist in the active graphic
                if (compoundTag.Contains('#') && this.ScreenTagsDictionary != null)
                {
                    foreach (KeyValuePair<string, string> keyValuePair in this.ScreenTagsDictionary)
                    {
                        // A key matches the whole name or the part before the first '.' or '[', so
                        // "Pump.Speed" and "Pump[2]" both match the key "Pump".
                        if (keyValuePair.Key == tagValue
                            || (tagValue.Contains(".") && tagValue.Split('.', StringSplitOptions.None)[0] == keyValuePair.Key)
                            || (tagValue.Contains("[") && tagValue.Split('[', StringSplitOptions.None)[0] == keyValuePair.Key))
                        {
                            isScreenTag = true;
                            this.AcceptsScreenTag = true;
                            break;
                        }
                    }

                    if (!isScreenTag)
                    {
                        string activeView = WPFHelpers.WPFHelper.GetActiveView();
                        WPFHelpers.WPFHelper.GetActiveViewPath();
                        this.errorMessage = string.Format(StringTable.GraphicDoesNotHaveScreenTag, activeView, tagValue);
                        return false;
                    }
                }
            }
            else
            {
                // Unprefixed names get '@', so compoundTag carries a prefix on both branches
                // before it reaches the enumerators.
                compoundTag = "@" + tagValue;
            }

            // The syntax check passes if TagManager accepts the name (with tags allowed in the
            // index when AcceptTagIndex is set) or if it is a screen tag reference.
            if (!TagManager.IsValidTagPickerTagName(tagValue, this.AcceptTagIndex) && !this.IsScreenTagReference(tagValue))
            {
                this.errorMessage = StringTable.tpErrorSintax;
                return false;
            }

            // validateScreenTag starts true and each branch below may clear or overwrite it; the
            // final screen pass runs only if it is still true and acceptsScreenTag is set.
            this.validateScreenTag = true;
            bool isValid = false;
            VectorTagEnumerator tagEnum = new VectorTagEnumerator("@" + tagValue, this.screenTags);
            tagEnum.ValidateDynamicTagIndex = this.AdressesITag;
            tagEnum.AllowTagInIndex = this.AcceptTagIndex;
            // If the vector enumerator yields no element, the text cannot be parsed and is
            // refused.
            if (!tagEnum.MoveNext())
            {
                this.errorMessage = tagValue + StringTable.tpErrorSintax;
                return false;
            }

            ScreenTagFilter filter = new ScreenTagFilter();
            filter.MainTag = tagEnum.Current.MainTag;
            // The value is "" when screenTags is null, and null when no entry matches, because
            // FirstOrDefault returns a default KeyValuePair whose Value is null.
            string tagType = this.screenTags != null
                ? this.screenTags.FirstOrDefault(new Func<KeyValuePair<string, string>, bool>(filter.SelectTypeEntry)).Value
                : "";

            // The general enumerator finds the tag definition so that its StringType can be tested
            // against UDTList.
            GeneralTagEnumerator generalEnum = new GeneralTagEnumerator(compoundTag, this.screenTags);
            ITypeString foundTag = null;
            if (generalEnum.MoveNext())
            {
                foundTag = generalEnum.FindTag(generalEnum.Current, true);
            }

            // User-defined types are refused unless AcceptsDataType is set; generalEnum is
            // disposed before this early return and before the one below.
            if (!this.AcceptsDataType && foundTag != null && TagManager.UDTList.Contains(foundTag.StringType))
            {
                this.errorMessage = tagValue + StringTable.tpErrorDataType;
                generalEnum.Dispose();
                return false;
            }

            // Verifies if the user try to pass a Generic tag
            if (tagType == "Generic" && !this.acceptsGenericTag)
            {
                this.errorMessage = string.Format(StringTable.TagException_DoNotAcepptGeneric, tagValue);
                generalEnum.Dispose();
                return false;
            }

            if (this.AdressesITag)
            {
                // A null type means no screen tag matched, so the screen pass is turned off. A
                // UDT-typed name without an ITag is refused with the member error.
                if (tagType == null)
                {
                    this.validateScreenTag = false;
                    if (TagManager.GetITag(tagValue) == null && foundTag != null && TagManager.UDTList.Contains(foundTag.StringType))
                    {
                        this.errorMessage = tagValue + StringTable.tpErrorMember;
                        return false;
                    }
                    // ApplyTagError turns the enumerator's error code into the result and may
                    // change validateScreenTag through the ref parameter.
                    return this.ApplyTagError(tagEnum.Current.ErrorCode, ref this.validateScreenTag, tagValue);
                }

                if (tagType != "" && tagType != "Generic")
                {
                    this.validateScreenTag = this.acceptsScreenTag;
                    // The five simple type names fall through to the final pass; any other type is
                    // treated as a structure whose member must be checked.
                    if (tagType != "Boolean" && tagType != "DateTime" && tagType != "Float" && tagType != "Integer" && tagType != "String")
                    {
                        // Structured type: validate the member after the owner name
                        string ownerKey = this.screenTags != null
                            ? this.screenTags.FirstOrDefault(new Func<KeyValuePair<string, string>, bool>(filter.SelectKeyEntry)).Key
                            : "";
                        string parentName = "";
                        if (tagValue.Contains('.'))
                        {
                            parentName = tagValue.Substring(0, tagValue.IndexOf('.'));
                        }
                        string screenKey = this.GetFirstBracketedPart(parentName);

                        // For ownerKey "Motor" and an empty screenKey, "Motor.Speed" passes: its
                        // length is at least 7 and index 5 is '.'. memberName then becomes
                        // "Speed".
                        if (tagValue.Length < ownerKey.Length + screenKey.Length + 2 || tagValue[ownerKey.Length + screenKey.Length] != '.')
                        {
                            this.errorMessage = tagValue + " - " + StringTable.tpErrorSintax;
                            return false;
                        }

                        string memberName = tagValue.Substring(ownerKey.Length + screenKey.Length + 1);
                        TagManager tagM = TagManager.GetManager(tagType, true);
                        if (tagM == null)
                        {
                            this.errorMessage = tagValue + " - " + StringTable.tpErrorSintax;
                            return false;
                        }
                        // The type's manager signals an unknown member by returning a tag named
                        // "Invalid Tag".
                        if (tagM.GetTag(memberName, false).Name.ValueString == "Invalid Tag")
                        {
                            this.errorMessage = tagValue + " - " + StringTable.tpErrorSintax;
                            return false;
                        }
                        // A resolved member returns here directly, so the final screen pass is
                        // skipped.
                        return true;
                    }
                }
            }
            else
            {
                this.validateScreenTag = this.acceptsScreenTag;
                // In MTV mode the vector enumerator's result is replaced by the general
                // enumerator's result whenever the vector tag is valid.
                if (this.IsMTV)
                {
                    VectorGeneralTagEnumerator vectorEnum = new VectorGeneralTagEnumerator(compoundTag, this.screenTags);
                    if (vectorEnum.MoveNext())
                    {
                        isValid = this.ApplyTagError(vectorEnum.Current.ErrorCode, ref this.validateScreenTag, tagValue);
                    }
                    if (vectorEnum.Current != null && vectorEnum.Current.IsValid)
                    {
                        GeneralTagEnumerator memberEnum = new GeneralTagEnumerator(compoundTag, this.screenTags);
                        if (memberEnum.MoveNext())
                        {
                            isValid = this.ApplyTagError(memberEnum.Current.ErrorCode, ref this.validateScreenTag, tagValue);
                        }
                        memberEnum.Dispose();
                    }
                    vectorEnum.Dispose();
                }
                else
                {
                    VectorGeneralTagEnumerator vectorEnum = new VectorGeneralTagEnumerator(compoundTag, this.screenTags);
                    vectorEnum.AcceptsDynamicVector = this.AcceptsDynamicVector;
                    vectorEnum.AllowTagInIndex = this.AcceptTagIndex;
                    if (vectorEnum.MoveNext())
                    {
                        isValid = this.ApplyTagError(vectorEnum.Current.ErrorCode, ref this.validateScreenTag, tagValue);
                        // Outside MTV mode, a parsed tag clears validateScreenTag, so the final
                        // screen pass does not run on this path.
                        this.validateScreenTag = false;
                    }
                    else
                    {
                        this.errorMessage = StringTable.tpErrorSintax;
                        isValid = false;
                    }
                    vectorEnum.Dispose();
                }
            }

            // When AdressesITag is set and the type is simple or "", isValid is still false here,
            // so this pass alone decides the result.
            if (this.acceptsScreenTag && this.validateScreenTag)
            {
                if (compoundTag.Contains('@'))
                {
                    // '@' is turned into '#' so that ScreenTagEnumerator sees screen-tag form:
                    // "@Pump" becomes "#Pump", and a resulting "##" prefix is cut to one '#'.
                    compoundTag = compoundTag.Replace('@', '#');
                    if (compoundTag.StartsWith("##"))
                    {
                        compoundTag = compoundTag.Substring(1);
                    }
                }

                ScreenTagEnumerator screenEnum = new ScreenTagEnumerator(compoundTag);
                if (screenEnum.MoveNext())
                {
                    // Success clears errorMessage. A failed check keeps whatever message an
                    // earlier step set.
                    if (screenEnum.Current.IsValid(this.screenTags))
                    {
                        this.errorMessage = "";
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {
                    this.errorMessage = tagValue + StringTable.tpErrorSintax;
                    isValid = false;
                }
                screenEnum.Dispose();
            }

            // This return path disposes generalEnum. The earlier returns from the AdressesITag
            // branch do not reach this line.
            generalEnum.Dispose();
            return isValid;
        }
	}
}
