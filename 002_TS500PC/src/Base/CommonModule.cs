// using されているが、属する型がまだ無い名前空間(CDataAccess.cs / CDataAccess.2.cs)
namespace TS_500PC.Base.CommonModule { }
namespace TS_500PC.Base.Comm { }
