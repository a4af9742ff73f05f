/*
 * Stand-in for kernel32's QueryDosDevice, which Mono lacks (Helper.GetMountPoint calls it to
 * keep substituted drives out of the fixed-drive lists). Built as libkernel32.so by start.sh and
 * mapped for kernel32.dll by the <dllmap> in the program's App.config.
 *
 * It answers for this machine's mounts: for a device name equal to a mount point ("/",
 * "/mnt/vms", ...) it writes the mount's source device (from /proc/self/mounts) into the target
 * buffer, ending with two NULs as Windows does, and returns the characters stored. For any other
 * name it stores nothing and returns 0.
 */
#include <mntent.h>
#include <stdio.h>
#include <string.h>

unsigned int QueryDosDevice(const char *lpDeviceName, char *lpTargetPath, int ucchMax)
{
    unsigned int stored = 0;
    struct mntent *mount;
    FILE *mounts;

    if (lpDeviceName == NULL || lpTargetPath == NULL || ucchMax < 2)
        return 0;
    mounts = setmntent("/proc/self/mounts", "r");
    if (mounts == NULL)
        return 0;
    while ((mount = getmntent(mounts)) != NULL)
    {
        size_t length = strlen(mount->mnt_fsname);
        if (strcmp(mount->mnt_dir, lpDeviceName) == 0 && length + 2 <= (size_t)ucchMax)
        {
            memcpy(lpTargetPath, mount->mnt_fsname, length);
            lpTargetPath[length] = '\0';
            lpTargetPath[length + 1] = '\0';
            stored = (unsigned int)(length + 2);
        }
    }
    endmntent(mounts);
    return stored;
}
