// Stand-in for the database engine vendor's management COM library (DTOLib), which talks to the
// engine's server on this or another machine. No such engine runs here: Connect reports that no
// engine answered, so the callers take their own error path. Only the members the tool DLL calls.
namespace DTOLib
{
    public enum dtoResult { Dto_Success = 0, Dto_EngineNotFound = 1 }
    public enum dtoDbFlags { dtoDbFlagNotApplicable = 0 }

    public class DtoSession
    {
        public DtoDatabases Databases { get; } = new DtoDatabases();
        public dtoResult Connect(string ServerName, string UserName, string Password)
        {
            return dtoResult.Dto_EngineNotFound;
        }
    }

    public class DtoDatabases
    {
        private readonly System.Collections.Generic.List<DtoDatabase> list = new System.Collections.Generic.List<DtoDatabase>();
        public int Count { get { return list.Count; } }
        public DtoDatabase this[int index] { get { return list[index - 1]; } }
        public dtoResult Add(DtoDatabase database) { return dtoResult.Dto_EngineNotFound; }
    }

    public class DtoDatabase
    {
        public string Name { get; set; }
        public string DataPath { get; set; }
        public string DdfPath { get; set; }
        public dtoDbFlags Flags { get; set; }
        public dtoResult Open(string UserName, string Password) { return dtoResult.Dto_EngineNotFound; }
    }

    public class DtoDictionary { }
    public class DtoTable { }
}
