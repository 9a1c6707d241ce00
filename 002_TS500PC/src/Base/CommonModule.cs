// CDataAccess が using する、属する型の無い名前空間
namespace TS_500PC.Base.CommonModule { }
namespace TS_500PC.Base.Comm { }
