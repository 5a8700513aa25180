#!/usr/bin/env bash
# Rebuilds src/Pending.props: the <Compile Remove> lines for the files of src/ that do not compile yet.
set -eu
cd "$(dirname "$0")/.."
dotnet build stubs/Stubs.csproj -nologo -v q >&2
lines=$(../shared/gaps.sh --pending src --refs stubs/bin/Debug/net10.0 src)
{
  echo '<Project>'
  echo '  <!-- The files of src/ that do not compile yet, made by .ci/pending.sh; this list only ever shrinks. -->'
  echo '  <ItemGroup>'
  [ -n "$lines" ] && printf '%s\n' "$lines"
  echo '  </ItemGroup>'
  echo '</Project>'
} > src/Pending.props
echo "$(printf '%s\n' "$lines" | grep -c Compile || true) files stay out" >&2
