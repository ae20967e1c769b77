/*
 * Stand-in for the kit's native video player, the phone's decoder, which cannot be had here.
 * Built by the build into libVideoPlayer.so. It keeps each video's state by its name; an open
 * video has the size of the stand-in's own test pattern, and nothing is decoded or drawn.
 */
#include <stdio.h>
#include <string.h>

#define MAX_VIDEOS 16
#define NAME_LEN 256
#define PATTERN_WIDTH 320
#define PATTERN_HEIGHT 180

enum video_state { CLOSED, OPENED, PLAYING, PAUSED };

struct video {
    char name[NAME_LEN];
    enum video_state state;
    int texture_id;
    int frame;
};

static struct video videos[MAX_VIDEOS];
static int video_count = 0;

/* The video of that name; a new, closed one when it is not known yet. */
static struct video *find(const char *fileName)
{
    for (int i = 0; i < video_count; i++) {
        if (strcmp(videos[i].name, fileName) == 0) {
            return &videos[i];
        }
    }
    if (video_count == MAX_VIDEOS) {
        video_count--;
    }
    struct video *added = &videos[video_count++];
    memset(added, 0, sizeof(*added));
    snprintf(added->name, NAME_LEN, "%s", fileName);
    return added;
}

void openVideo(const char *fileName)
{
    struct video *video = find(fileName);
    video->state = OPENED;
    video->frame = 0;
}

void startVideo(const char *fileName)
{
    find(fileName)->state = PLAYING;
}

void setVideoTextureId(const char *fileName, int textureId)
{
    find(fileName)->texture_id = textureId;
}

int getVideoWidth(const char *fileName)
{
    return find(fileName)->state == CLOSED ? 0 : PATTERN_WIDTH;
}

int getVideoHeight(const char *fileName)
{
    return find(fileName)->state == CLOSED ? 0 : PATTERN_HEIGHT;
}

/* Advances an open video that is not paused to its next frame. */
void updateVideoFrame(const char *fileName)
{
    struct video *video = find(fileName);
    if (video->state == OPENED || video->state == PLAYING) {
        video->frame++;
    }
}

void pauseVideo(const char *fileName)
{
    struct video *video = find(fileName);
    if (video->state != CLOSED) {
        video->state = PAUSED;
    }
}

void resumeVideo(const char *fileName)
{
    struct video *video = find(fileName);
    if (video->state == PAUSED) {
        video->state = PLAYING;
    }
}

/* Stopping closes the video: its size reads 0 again. */
void stopVideo(const char *fileName)
{
    find(fileName)->state = CLOSED;
}

/* Used by tests only: the frame a video has reached. */
int standInGetVideoFrame(const char *fileName)
{
    return find(fileName)->frame;
}
