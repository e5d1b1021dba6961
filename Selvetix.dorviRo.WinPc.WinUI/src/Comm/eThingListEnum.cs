/*
 * Three enums name the kinds of event list, the field a list can be ordered by, and the sort
 * direction; no logic is defined here.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public enum emEventListType
    {
        Tag,
        Event,
        Search,
        Date,
        OutTime,
        AllEvent,
        ExpSearch,
        Test,
        Childs
    }

    public enum emEventListOrderField
    {
        StartTime,
        EndTime,
        CompleteTime,
        Level,
        Summary,
        CreateTime,
        LastMod
    }


    public enum emEventListOrderDir
    {
        Asc,
        Desc
    }

}
