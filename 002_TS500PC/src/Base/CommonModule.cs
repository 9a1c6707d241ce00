// CDataAccess.cs / CDataAccess.2.cs が using する名前空間。ここに属する型はまだ無い。
namespace TS_500PC.Base.CommonModule { }
namespace TS_500PC.Base.Comm { }
