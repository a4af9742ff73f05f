using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 全般情報
[assembly: AssemblyTitle("VMwareRecovery")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("VMwareRecovery")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible を false に設定すると、このアセンブリ内の型は COM コンポーネントから 
// 参照不可能になります。COM からこのアセンブリ内の型にアクセスする必要がある場合は、その型の ComVisible 属性を 
// true に設定してください。
[assembly: ComVisible(false)]

// バージョン情報は、以下の4つの値を指定できます:
// 
//      メジャー バージョン
//      マイナー バージョン 
//      ビルド番号
//      Revision
#pragma warning disable 436
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
