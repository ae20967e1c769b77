/*
 * Stand-in for the kit's native engine (the phone's camera, tracker and renderer), which cannot
 * be had here. Built by the build into libTelsaVik.so. It keeps what it is given and draws
 * nothing. There is no key for the app signature: every signature is refused, so on its own the
 * tracker reports no target. Only a test's own call of standInSetTrackable puts one in view.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define MAX_GROUPS 16
#define NAME_LEN 256
#define TRACKABLE_ID_LEN 34

static char app_signature[NAME_LEN];
static int signature_accepted = 0;
static char app_data_dir[NAME_LEN];
static char ardb_asset_dir[NAME_LEN];
static int editor_mode = 0;

static char groups[MAX_GROUPS][NAME_LEN];
static int group_count = 0;
static int tracker_running = 0;

static int preview_width = 0;
static int preview_height = 0;
static unsigned int frame_number = 0;

static int rendering = 0;
static int screen_width = 0;
static int screen_height = 0;
static int background_texture_id = 0;

/* The target that a test's own call put in view, if any. */
static int test_target_in_view = 0;
static char test_target_id[TRACKABLE_ID_LEN];
static float test_target_pose[16];
static float test_target_size[2];

static void keep(char *destination, const char *value)
{
    snprintf(destination, NAME_LEN, "%s", value ? value : "");
}

void setRegisteredAppSignture(const char *appSignature)
{
    keep(app_signature, appSignature);
    /* No signature is valid here: there is no key. */
    signature_accepted = 0;
}

void setAppDataDirPath(const char *appDataDirPath)
{
    keep(app_data_dir, appDataDirPath);
}

void setArdbAssetDirPath(const char *ardbAssetPath)
{
    keep(ardb_asset_dir, ardbAssetPath);
}

void addTrackableGroup(const char *groupName)
{
    if (group_count < MAX_GROUPS) {
        keep(groups[group_count++], groupName);
    }
}

void startTracker(void)
{
    tracker_running = 1;
}

void stopTracker(void)
{
    tracker_running = 0;
}

void destroy(void)
{
    tracker_running = 0;
    group_count = 0;
    rendering = 0;
}

/* With the signature refused, the engine itself finds nothing; only a test's target is seen. */
int getTrackableCount(void)
{
    return tracker_running && test_target_in_view ? 1 : 0;
}

/* Writes the id as a NUL-terminated string into the 34-byte buffer, the pose and the size. */
void getTrackableInfo(int index, unsigned char *trackableId, float *pose, float *size)
{
    if (index != 0 || !test_target_in_view) {
        return;
    }
    memcpy(trackableId, test_target_id, strlen(test_target_id) + 1);
    memcpy(pose, test_target_pose, sizeof(test_target_pose));
    memcpy(size, test_target_size, sizeof(test_target_size));
}

/* Used by tests only, never by the start: a NULL id takes the target out of view. */
void standInSetTrackable(const char *trackableId, const float *pose, const float *size)
{
    test_target_in_view = trackableId != NULL;
    if (test_target_in_view) {
        snprintf(test_target_id, TRACKABLE_ID_LEN, "%s", trackableId);
        memcpy(test_target_pose, pose, sizeof(test_target_pose));
        memcpy(test_target_size, size, sizeof(test_target_size));
    }
}

/* A GL perspective, column-major, for the preview's aspect: 60 degrees high, near 0.01, far 1000. */
void getProjectionMatrix(float *proj)
{
    const float near_plane = 0.01f;
    const float far_plane = 1000.0f;
    float f = 1.0f / tanf(60.0f * 3.14159265f / 360.0f);
    float aspect = preview_height > 0 ? (float)preview_width / (float)preview_height : 1.0f;

    memset(proj, 0, 16 * sizeof(float));
    proj[0] = f / aspect;
    proj[5] = f;
    proj[10] = (far_plane + near_plane) / (near_plane - far_plane);
    proj[11] = -1.0f;
    proj[14] = 2.0f * far_plane * near_plane / (near_plane - far_plane);
}

void updateVideoBackground(int textureId)
{
    background_texture_id = textureId;
}

void startCamera(int width, int height)
{
    preview_width = width;
    preview_height = height;
    frame_number = 0;
}

void stopCamera(void)
{
    preview_width = 0;
    preview_height = 0;
}

void getCameraPreviewSize(int *size)
{
    size[0] = preview_width;
    size[1] = preview_height;
}

/*
 * The stand-in's own frame, 3 bytes a pixel in one fixed order: the column, then the frame
 * number, then the row, each modulo 256.
 */
void getVideoFrame(unsigned char *buf)
{
    for (int row = 0; row < preview_height; row++) {
        for (int column = 0; column < preview_width; column++) {
            unsigned char *pixel = buf + ((size_t)row * preview_width + column) * 3;
            pixel[0] = (unsigned char)column;
            pixel[1] = (unsigned char)frame_number;
            pixel[2] = (unsigned char)row;
        }
    }
    frame_number++;
}

void initRendering(void)
{
    rendering = 1;
}

void updateRendering(int width, int height)
{
    screen_width = width;
    screen_height = height;
}

void stopRendering(void)
{
    rendering = 0;
}

void setUnityEditorMode(int editorMode)
{
    editor_mode = editorMode;
}

/* The app id: a 64-bit FNV-1a hash of the given bytes, written in hex. */
void createCurrentAppId(const unsigned char *byteArray, int arrayLength, unsigned char *createdAppId, int *appIdLength)
{
    uint64_t hash = 14695981039346656037ULL;
    char hex[17];

    for (int i = 0; i < arrayLength; i++) {
        hash = (hash ^ byteArray[i]) * 1099511628211ULL;
    }
    snprintf(hex, sizeof(hex), "%016llx", (unsigned long long)hash);
    memcpy(createdAppId, hex, 16);
    appIdLength[0] = 16;
}
