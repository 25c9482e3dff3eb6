#!/usr/bin/env bash
# Installs, as root on Debian, what the build, the start and the tests need (shared/NOTES.md).
set -e
apt-get update -qq
DEBIAN_FRONTEND=noninteractive apt-get install -y -qq libsdl2-2.0-0 libgl1-mesa-dri xvfb xauth \
    libopenal-dev libfreeimage-dev libfreetype-dev fonts-dejavu-core ffmpeg
# The content pipeline's WAV importer runs these two names.
ln -sf /usr/bin/ffprobe /usr/local/bin/mgcb-ffprobe
ln -sf /usr/bin/ffmpeg /usr/local/bin/mgcb-ffmpeg
