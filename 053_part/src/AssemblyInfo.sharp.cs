//
// La información general sobre un ensamblado se controla mediante el siguiente
// conjunto de atributos. Cambie estos atributos para modificar la información
// asociada a un ensamblado.
//
#if !PocketPC
[assembly: System.Reflection.AssemblyCompany("Example Field Systems")]
[assembly: System.Reflection.AssemblyCopyright("Copyright © Example Field Systems")]
[assembly: System.Reflection.AssemblyTrademark("")]
[assembly: System.Reflection.AssemblyCulture("")]
//
// La información de versión de un ensamblado está formada por cuatro valores:
//
// Versión principal
// Versión secundaria
// Número de versión
// Número de revisión
//

// Установить номер версии. При изменении версии старые версии считаются не корректными
// Set the version number. When the version of versions old not correct
[assembly: System.Reflection.AssemblyVersion("50.5.9.0")]

#else

[assembly: System.Reflection.AssemblyCompany("Example Field Systems")]
[assembly: System.Reflection.AssemblyCopyright("Copyright © Example Field Systems")]
[assembly: System.Reflection.AssemblyTrademark("")]
[assembly: System.Reflection.AssemblyCulture("")]
//
// La información de versión de un ensamblado está formada por cuatro valores:
//
// Versión principal
// Versión secundaria
// Número de versión
// Número de revisión
//

// Установить номер версии. При изменении версии старые версии считаются не корректными
// Set the version number. When the version of versions old not correct
[assembly: System.Reflection.AssemblyVersion("50.5.9.0")]

#endif
