/*
 * An alarm item that merges the configuration of several items sharing one tag: the constructor
 * copies a first item plus the given fields, and each addItemConfig call folds in another item.
 */
using System;
using AlarmsEditor;
using Kernel.Alarm;

namespace AlarmsEngine;

public class AlarmConfigItem : AlarmItem
{
    #region Methods

    public void addItemConfig(AlarmItem item)
    {
        if (item == null)
            return;

        // Null items and items with a different tag leave this one unchanged.
        if (item.Tag != Tag)
            return;

        // Keeps the largest Days seen, so merging 7 then 30 gives 30.
        if (item.Days > Days)
            Days = item.Days;

        TagDescription = item.TagDescription;

        // Once any merged item sets this flag, it stays true.
        NeverDeleteHistory = NeverDeleteHistory || item.NeverDeleteHistory;

        // Groups accumulate comma-separated, and the substring Contains check means "A" is not
        // appended when Group is already "AB".
        if (string.IsNullOrEmpty(Group))
            Group = item.Group;
        else if (item.Group != null && !Group.Contains(item.Group))
            Group += ", " + item.Group;

        // AlarmType and TagDescription take the last merged item's value.
        AlarmType = item.AlarmType;

        if (string.IsNullOrEmpty(DatabaseConnection))
            DatabaseConnection = item.DatabaseConnection;
        else if (item.DatabaseConnection != null && !DatabaseConnection.Contains(item.DatabaseConnection))
            DatabaseConnection += ", " + item.DatabaseConnection;
    }

    #endregion

    #region Constructor

    public AlarmConfigItem(AlarmItem item, AlarmFields field) : base()
    {
        if (item == null)
            throw new ArgumentException("item");


        if (string.IsNullOrEmpty(item.Tag))
            throw new ArgumentException("tag");

        Days               = item.Days;
        Tag                = item.Tag;
        TagDescription     = item.TagDescription;
        Fields             = field;
        Group              = item.Group;
        AlarmType          = item.AlarmType;
        DatabaseConnection = item.DatabaseConnection;
        NeverDeleteHistory = item.NeverDeleteHistory;
        Id = item.Id;
    }

    #endregion
}
