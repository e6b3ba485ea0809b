/* Stand-in for user32.dll's RegisterWindowMessage: the same string gives the same message id in
 * every process of the user, from 0xC000 up. The names are kept one a line in an atom file
 * ($XDG_RUNTIME_DIR, else /tmp), locked with flock while it is read and extended. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <sys/file.h>

static unsigned int Register(const char *name)
{
    char path[512], line[1024];
    const char *dir = getenv("XDG_RUNTIME_DIR");
    unsigned int id = 0xC000;
    FILE *atoms;

    if (name == NULL || *name == 0 || strlen(name) >= sizeof(line) - 1)
        return 0;
    snprintf(path, sizeof(path), "%s/garmetec-user32-atoms-%u", dir ? dir : "/tmp", (unsigned int)getuid());
    atoms = fopen(path, "a+");
    if (atoms == NULL)
        return 0;
    flock(fileno(atoms), LOCK_EX);
    rewind(atoms);
    while (fgets(line, sizeof(line), atoms) != NULL)
    {
        line[strcspn(line, "\n")] = 0;
        if (strcasecmp(line, name) == 0)
            break;
        id++;
    }
    if (feof(atoms))
    {
        if (id > 0xFFFF)
            id = 0;
        else
            fprintf(atoms, "%s\n", name);
    }
    fflush(atoms);
    flock(fileno(atoms), LOCK_UN);
    fclose(atoms);
    return id;
}

unsigned int RegisterWindowMessage(const char *name)
{
    return Register(name);
}
