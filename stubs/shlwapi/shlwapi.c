/* Stand-in for PathIsNetworkPath of the Windows shell library shlwapi.dll, which Mono does not
 * have. It checks the path's form: a UNC path (\\server\share or //server/share) is a network
 * path. A drive letter is taken as local: no drive is mapped to a network share here.
 * Built by 003_CyteRo/CyteRo.csproj as libshlwapi.so beside CyteRo.dll, where Mono finds it for
 * [DllImport("shlwapi.dll")]. */
int PathIsNetworkPath(const char *path)
{
    if (path == 0)
        return 0;
    return (path[0] == '\\' || path[0] == '/') && (path[1] == '\\' || path[1] == '/') && path[2] != '\0';
}
