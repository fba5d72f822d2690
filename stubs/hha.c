/* Stand-in for hha.dll, the HTML Help compiler library that only Windows has.
   HHA_CompileHHP hands the work to chmcmd (Debian's fp-utils): it runs chmcmd on the
   project in the project's own folder, passes each line chmcmd writes to standard output
   to g1 and each line of its standard error to g2, all before it returns. It returns nonzero
   only when the project can be read and chmcmd exits with status 0. stack is unused. */
#include <libgen.h>
#include <poll.h>
#include <stdio.h>
#include <sys/wait.h>
#include <unistd.h>

typedef int (*GetInfo)(const char *log);

static void Pass(GetInfo g, char *line, size_t *len)
{
    line[*len] = '\0';
    g(line);
    *len = 0;
}

int HHA_CompileHHP(const char *hhpFile, GetInfo g1, GetInfo g2, int stack)
{
    GetInfo g[2] = { g1, g2 };
    char dir[4096], file[4096], line[2][4096], buf[4096];
    size_t len[2] = { 0, 0 };
    struct pollfd fds[2];
    int pipes[2][2], i, open = 2, status;
    pid_t pid;

    snprintf(dir, sizeof dir, "%s", hhpFile);
    snprintf(file, sizeof file, "%s", hhpFile);
    pipe(pipes[0]);
    pipe(pipes[1]);
    pid = fork();
    if (pid == 0)
    {
        dup2(pipes[0][1], 1);
        dup2(pipes[1][1], 2);
        for (i = 0; i < 2; i++)
        {
            close(pipes[i][0]);
            close(pipes[i][1]);
        }
        if (chdir(dirname(dir)) == 0)
        {
            execlp("chmcmd", "chmcmd", basename(file), (char *)NULL);
        }
        perror("chmcmd");
        _exit(127);
    }
    for (i = 0; i < 2; i++)
    {
        close(pipes[i][1]);
        fds[i].fd = pipes[i][0];
        fds[i].events = POLLIN;
    }
    while (open > 0)
    {
        if (poll(fds, 2, -1) < 0)
        {
            continue;
        }
        for (i = 0; i < 2; i++)
        {
            ssize_t n, k;
            if (fds[i].fd < 0 || fds[i].revents == 0)
            {
                continue;
            }
            n = read(fds[i].fd, buf, sizeof buf);
            for (k = 0; k < n; k++)
            {
                if (buf[k] == '\n')
                {
                    Pass(g[i], line[i], &len[i]);
                }
                else if (len[i] < sizeof line[i] - 1)
                {
                    line[i][len[i]++] = buf[k];
                }
            }
            if (n <= 0)
            {
                if (len[i] > 0)
                {
                    Pass(g[i], line[i], &len[i]);
                }
                close(fds[i].fd);
                fds[i].fd = -1;
                open--;
            }
        }
    }
    waitpid(pid, &status, 0);
    return access(hhpFile, R_OK) == 0 && WIFEXITED(status) && WEXITSTATUS(status) == 0;
}
