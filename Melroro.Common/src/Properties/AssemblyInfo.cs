using System.Reflection;
using System.Runtime.CompilerServices;
//
// 有关程序集的一般信息由下列
// 特性集控制。更改这些特性值可修改
// 与程序集关联的信息。
//
[assembly: AssemblyTitle("Melroro.Common")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("示例软件有限公司")]
[assembly: AssemblyProduct("Melroro.Common")]
[assembly: AssemblyCopyright("Copyright © 示例软件有限公司 2008")]
[assembly: AssemblyTrademark("示例软件有限公司")]
[assembly: AssemblyCulture("")]
//
// 程序集的版本信息由下面四个值组成:
//
//      主版本
//      次版本
//      内部版本号
//      修订号
//

[assembly: AssemblyVersion("1.0.0.0")]

// 若要对程序集进行签名，必须指定要使用的密钥。有关程序集签名的更多信息，请参阅
// Microsoft .NET Framework 文档。
//
// 使用下列特性控制用于签名的密钥。
//
// 注意:
//   (*) 如果未指定密钥，程序集则不会被签名。
//   (*) KeyName 引用已经安装在计算机上的 CSP 中的一个密钥。
//   (*) 如果 KeyFile 和 KeyName 值均被指定，则会发生以下过程:
//       (1) 如果 KeyName 在 CSP 中被找到， 就使用该密钥
//       (2) 如果 KeyName 不存在而 KeyFile 存在， 则 KeyFile 中的密钥被安装到
//  CSP 并且被使用。
//   (*) 要创建 KeyFile，可使用 sn.exe (强名称) 实用工具。
//       当指定 KeyFile 时，应使用 KeyFile 相对于项目目录的路径。
//   (*) “延迟签名”是一个高级选项 - 
//       有关详细信息，请参阅 .NET Framework 文档。
//
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyKeyFile("")]
[assembly: AssemblyKeyName("")]
