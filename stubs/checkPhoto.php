<?php
// Stand-in for the upload server that the image uploader posts to; the real one can't be had here.
// Written from that caller only: the query holds action=add and namePhoto=<file name>, the posted form holds
// photoBase64 (the file, base64) and path (the "Directorio imagenes server" field). It stores the decoded photo
// as stubs/uploads/<path>/<namePhoto> and answers {"estado":1}, or {"estado":0} when it can't: no name, empty
// or undecodable data.
$name = $_GET['namePhoto'] ?? '';
$data = base64_decode($_POST['photoBase64'] ?? '', true);
$dir = rtrim(__DIR__ . '/uploads/' . trim($_POST['path'] ?? '', '/'), '/');
$stored = ($_GET['action'] ?? '') === 'add' && $name !== '' && $data !== false && $data !== ''
    && (is_dir($dir) || mkdir($dir, 0777, true))
    && file_put_contents($dir . '/' . $name, $data) !== false;
echo json_encode(['estado' => $stored ? 1 : 0]);
