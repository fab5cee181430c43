#!/bin/sh
# Blank placeholder art (flat fills) at the sizes the screens use; run with ImageMagick to regenerate.
p() { convert -size "$2" "xc:$3" -strip "PNG32:$1.png"; }
p Back 758x342 '#2d3135'
convert Back.png -fill '#e6e6e6' -draw 'rectangle 0,0 757,36' -strip PNG32:Back.png
p Button1D 320x46 '#0096d6'
p Button1M 320x46 '#00a9f0'
p Button2D 320x46 '#50555a'
p Button2M 320x46 '#646a70'
p CloseBtnD 10x9 '#50555a'
p CloseBtnM 10x9 '#0096d6'
p Cursor 12x19 '#ffffff'
p CursorClicking 12x19 '#ffd200'
p Fences16 16x16 '#0096d6'
p QuickHideScreenshotA 305x265 '#3c6e91'
p QuickHideScreenshotB 305x265 '#8fb8d4'
p WelcomeScreenshot 305x280 '#3c6e91'
for n in 1 2 3 4 6 7 8 9; do p Shadow$n 14x14 'rgba(0,0,0,0.25)'; done
convert -size 32x32 'xc:#0096d6' Fences.ico
